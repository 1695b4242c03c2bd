-- A few sample records for the Vmp.accdb / Vmpsys.accdb stand-ins (plain INSERTs, no schema).
-- Load into fresh databases made from Vmp.sql and Vmpsys.sql, with Vmpsys attached as "vmpsys":
--   sqlite3 Data/Vmp.accdb "ATTACH 'Data/Vmpsys.accdb' AS vmpsys" ".read Sample.sql"
-- Dates are text 'yyyy-MM-dd'; Yes/No are 1/0.

INSERT INTO vmpsys.SLPlanMast (PlanNumb, PlanName, PlanType, PlanCate, SBRateTabl) VALUES
 ('814', 'New Endowment', 'E', 'E', 0),
 ('820', 'New Money Back 20 Years', 'E', 'E', 1),
 ('857', 'Jeevan Akshay VII', 'A', 'A', 0),
 ('842', 'Pradhan Mantri Vaya Vandana Yojana', 'A', 'P', 0),
 ('853', 'Jeevan Tarun (minor lives)', 'E', 'E', 0),
 ('904', 'Cancer Cover', 'H', 'H', 0),
 ('905', 'Jeevan Arogya', 'H', 'H', 0);

INSERT INTO BrnMast (BranchNo, BranName, Division) VALUES ('89A', 'Pune City Branch 9A', 'PUN');
INSERT INTO ULDiviMast (Dvno, Zoneno) VALUES ('PUN', 'WZ');
INSERT INTO ULZoneMast (Zoneno) VALUES ('WZ');

INSERT INTO AgMast (AgencyCd, ActualCd, Name, Address1, TelNo1, AgentSince, LicenceNo, RenDate, DOCode, DiviCode, BranchNo) VALUES
 ('A001', '0123456Y', 'Prakash Joshi', '12 FC Road, Pune', '9822012345', '2005-04-01', 'LIC/PUN/4455', '2026-03-31', 'DO-17', 'PUN', '89A');

INSERT INTO SDCombDet (CombID, BounCoTe, ListFiTe) VALUES
 (5, '21', 'Maharashtra'), (5, '11', 'Karnataka'),
 (16, '1', 'Spouse'), (16, '2', 'Child'),
 (73, '4', 'Graduate'), (74, '2', 'PAN Card');
INSERT INTO SCCombDeta (CombID, BounColuText, ListFielText) VALUES
 (73, '4', 'Graduate'), (73, '2', 'Secondary'), (74, '2', 'PAN Card'), (74, '3', 'Birth Certificate');

INSERT INTO vwOccupation (OccuID, Occupation) VALUES (1, 'Service'), (2, 'Housewife'), (3, 'Student'), (4, 'Retired');
INSERT INTO vwOccupationType (OccuTypeID, Description) VALUES (1, 'Salaried'), (2, 'Non-earning');
INSERT INTO vwRelations (RelaID, Relation) VALUES (1, 'Self'), (2, 'Wife'), (3, 'Son'), (4, 'Father'), (5, 'Mother'), (6, 'Brother');

INSERT INTO UCAddrMast (AddrID, Addr1, Addr2, Addr3, Addr4, City, PinCode, StatID, StatDesc) VALUES
 (1, 'Flat 4, Shanti Apts', 'Karve Road', 'Kothrud', 'Pune', 'Pune', '411038', 21, 'Maharashtra'),
 (2, 'Infosys Phase 2', 'Hinjewadi', NULL, 'Pune', 'Pune', '411057', 21, 'Maharashtra'),
 (3, 'SBI Kothrud Branch', 'Paud Road', NULL, 'Pune', 'Pune', '411038', 21, 'Maharashtra'),
 (4, '7 Old Peth', 'Sadashiv Peth', NULL, 'Pune', 'Pune', '411030', 21, 'Maharashtra');
INSERT INTO UCTeleMast (TeleID, TeleNo) VALUES (1, '020-25431234'), (2, '020-66778899');
INSERT INTO UCAddrTeleMapp (AddrID, TeleID) VALUES (1, 1), (2, 2);

INSERT INTO UCGrouMast (GrouID, GrouCode, GrouName, HeadMembID) VALUES (1, 'G001', 'Ramesh Sharma', 1);
INSERT INTO UCGrouDeta (MembID, GrouID, MembInde, Salutation, FirsName, MiddName, LastName, FullName, ShorName, Gender, BirtDate, MarrDate, Spouse,
  Nationality, PAN, PersMobi, BusiMobi, PersEmai, AnnuInco, EducCode, Education, OccuCode, OccuType, RelaCode, CommAddrID, ResiAddrID, OffiAddrID, IsDead, DeatDate) VALUES
 (1, 1, 1, 'Mr.', 'Ramesh', 'Kumar', 'Sharma', 'Ramesh Kumar Sharma', 'R K Sharma', 'M', '1975-06-15', '2001-05-20', 'Sunita Sharma',
  'Indian', 'ABCPS1234K', '+919876543210', '02066778899', 'ramesh@example.in', 1200000, 4, 'Graduate', 1, 1, 1, 1, 1, 2, 0, NULL),
 (2, 1, 2, 'Mrs', 'Sunita', NULL, 'Sharma', 'Sunita Sharma', 'S Sharma', 'F', '1978-09-02', '2001-05-20', 'Ramesh Kumar Sharma',
  'Indian', 'BCDPS2345L', '9876500001', NULL, 'sunita@example.in', 300000, 2, 'Secondary', 2, 2, 2, 1, 1, NULL, 0, NULL),
 (3, 1, 3, 'Master', 'Aarav', NULL, 'Sharma', 'Aarav Sharma', 'A Sharma', 'M', '2012-01-25', NULL, NULL,
  'Indian', NULL, NULL, NULL, NULL, 0, 2, 'Secondary', 3, 2, 3, 1, 1, NULL, 0, NULL),
 (4, 1, 4, 'Mr.', 'Mohan', 'Lal', 'Sharma', 'Mohan Lal Sharma', 'M L Sharma', 'M', '1945-11-30', '1970-02-14', NULL,
  'Indian', 'CDEPS3456M', '9876500002', NULL, NULL, 0, 2, 'Secondary', 4, 2, 4, 4, 4, NULL, 1, '2024-08-10');
INSERT INTO ULGrouDeta (MembID, FName, MName, PlacBirt, Empl, EmplPeri, Duti, Sour, AgeProo, AdhaarCardNo) VALUES
 (1, 'Mohan Lal Sharma', 'Kamla Sharma', 'Jaipur', 'Infosys Ltd', '15 years', 'Software manager', 'Salary', 2, '123412341234'),
 (2, 'Suresh Verma', 'Asha Verma', 'Indore', NULL, NULL, 'Household', 'None', 2, '234523452345'),
 (3, 'Ramesh Kumar Sharma', 'Sunita Sharma', 'Pune', NULL, NULL, 'Student', 'None', 3, NULL),
 (4, 'Ram Sharma', 'Gita Sharma', 'Jaipur', NULL, NULL, 'Retired', 'Pension', 2, '345634563456');
INSERT INTO UCGrouMediHist (MembID, Weight, Height, Chest, Abdomen, IdenMark, MensDate, DeliDate) VALUES
 (1, 72, 172, 96, 88, 'Mole on left cheek', NULL, NULL),
 (2, 60, 160, 86, 80, 'Scar on right hand', '2025-05-01', '2012-01-25'),
 (3, 35, 140, NULL, NULL, 'Mole on chin', NULL, NULL);
INSERT INTO UCGrouFamiHist (FamiHistID, MembID) VALUES (1, 1), (2, 3);
INSERT INTO UCGrouFamiHistDeta (FamiHistID, RelaCode, PresAge, Health, DeatAge, DeatCase) VALUES
 (1, 4, NULL, NULL, 78, 'Heart attack'), (1, 5, 72, 'Good', NULL, NULL), (1, 6, 45, 'Good', NULL, NULL),
 (2, 4, 50, 'Good', NULL, NULL), (2, 5, 47, 'Good', NULL, NULL);

INSERT INTO UCBankMast (BankShorName, BankName) VALUES ('SBI', 'State Bank of India');
INSERT INTO UCMembBankAcco (MembID, BankShorName, BankName, BankBran, BankAccoType, BankAccoNumb, AcctHoldName, MICRNumb, NEFTNumb, IFSCCode, BankAddrID) VALUES
 (1, 'SBI', 'State Bank of India', 'Kothrud', 'Savings', '00112233445', 'Ramesh Kumar Sharma', '411002015', 'SBIN0001234', 'SBIN0001234', 3),
 (2, 'SBI', 'State Bank of India', 'Kothrud', 'Savings', '00112233446', 'Sunita Sharma', '411002015', 'SBIN0001234', 'SBIN0001234', 3),
 (3, 'SBI', 'State Bank of India', 'Kothrud', 'Savings', '00112233447', 'Ramesh Kumar Sharma', '411002015', 'SBIN0001234', 'SBIN0001234', 3);

INSERT INTO Client1 (MembID, Name, CAdd1, CAdd2, CAdd3, CAdd4, CPin, DOBA, DOBR) VALUES
 (1, 'Ramesh Kumar Sharma', 'Flat 4, Shanti Apts', 'Karve Road', 'Kothrud', 'Pune', '411038', '1975-06-15', '1975-06-15'),
 (2, 'Sunita Sharma', 'Flat 4, Shanti Apts', 'Karve Road', 'Kothrud', 'Pune', '411038', '1978-09-02', '1978-09-02'),
 (3, 'Aarav Sharma', 'Flat 4, Shanti Apts', 'Karve Road', 'Kothrud', 'Pune', '411038', '2012-01-25', '2012-01-25'),
 (4, 'Mohan Lal Sharma', '7 Old Peth', 'Sadashiv Peth', NULL, 'Pune', '411030', '1945-11-30', '1945-11-30');

INSERT INTO Policies (PolicyNo, MembID, PersCode, FamilyCode, AgencyCd, BranchNo, Plan, Term, PremTerm, Sum, ComDate, FUPDate, MatDate, Payment, Status,
  Nominee, NomineeType, Relation, Appointee, Loan, Annuity, AnnuOpti, AnnuMode, NCO, SpouseMembID) VALUES
 ('951234567', 1, 1, 'G001', 'A001', '89A', 814, 21, 21, 500000, '2015-03-10', '2025-03-10', '2036-03-10', 'Y', 'I', 'Sunita Sharma', '1', 'Wife', NULL, 20000, 0, NULL, NULL, NULL, NULL),
 ('951234568', 1, 1, 'G001', 'A001', '89A', 857, 0, 1, 1000000, '2023-07-01', '2023-07-01', NULL, 'O', 'I', 'Sunita Sharma', '1', 'Wife', NULL, 0, 72000, 'F', 'M', 1000000, 2),
 ('951234569', 3, 3, 'G001', 'A001', '89A', 853, 20, 15, 200000, '2018-02-01', '2025-02-01', '2038-02-01', 'H', 'I', 'Sunita Sharma', '2', 'Mother', 'Sunita Sharma', 0, 0, NULL, NULL, NULL, NULL),
 ('951234570', 2, 2, 'G001', 'A001', '89A', 842, 10, 1, 750000, '2019-11-15', '2019-11-15', '2029-11-15', 'M', 'I', 'Ramesh Kumar Sharma', '1', 'Husband', NULL, 0, 6000, NULL, 'M', 750000, NULL),
 ('951234571', 4, 4, 'G001', 'A001', '89A', 814, 20, 20, 100000, '2004-05-05', '2024-05-05', '2024-05-05', 'Y', 'D', 'Ramesh Kumar Sharma', '2', 'Son', NULL, 0, 0, NULL, NULL, NULL, NULL),
 ('951234572', 2, 2, 'G001', 'A001', '89A', 904, 30, 30, 1000000, '2020-08-20', '2025-08-20', '2050-08-20', 'Y', 'I', 'Ramesh Kumar Sharma', '1', 'Husband', NULL, 0, 0, NULL, NULL, NULL, NULL),
 ('951234573', 1, 1, 'G001', 'A001', '89A', 814, 16, 16, 300000, '2008-01-10', '2024-01-10', '2024-01-10', 'Q', 'M', 'Sunita Sharma', '1', 'Wife', NULL, 0, 0, NULL, NULL, NULL, NULL),
 ('951234574', 2, 2, 'G001', 'A001', '89A', 820, 20, 15, 400000, '2012-06-01', '2025-06-01', '2032-06-01', 'Y', 'F', 'Ramesh Kumar Sharma', '1', 'Husband', NULL, 0, 0, NULL, NULL, NULL, NULL);

INSERT INTO vwPolicyRiders (PolicyNo, TermRider, DAB, CI, PWB, AcciRider) VALUES
 ('951234567', 500000, 500000, 0, 0, 500000),
 ('951234569', 0, 0, 0, 200000, 0),
 ('951234570', 0, 0, 0, 0, 0);
INSERT INTO RiderDetails (PolicyNo, RideShorName) VALUES ('951234567', 'DAB'), ('951234569', 'PWB');
INSERT INTO SLPoliExistCert (PolicyNo, RenewalDate) VALUES ('951234568', '2026-07-01');

INSERT INTO Proposals (ProposalNo, PolicyNo, MembID, AgencyCd, BranchNo, Plan, Term, Sum, ComDate, RegDate, BOCNo, Nominee, Relation, Appointee, Others, AmtDeposited) VALUES
 ('PR2025001', NULL, 1, 'A001', '89A', 905, 25, 1000000, '2025-05-15', '2025-05-10', 'BOC-7781', 'Sunita Sharma', 'Wife', NULL, 'None', 25000);
INSERT INTO ULNBBOCDeta (MembID, BOCNo, BOCDate) VALUES (1, 'BOC-7781', '2025-05-10');
