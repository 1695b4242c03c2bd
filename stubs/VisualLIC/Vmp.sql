-- Stand-in for Vmp.accdb, the agency database of Visual LIC, as an SQLite database read by the
-- System.Data.OleDb stand-in (stubs/OleDb). Holds every table, view and column MagicForms's queries name,
-- with the types Access gives them:
--   text       TEXT COLLATE NOCASE (Access compares text without regard to case)
--   dates      DATETIME, stored as text 'yyyy-MM-dd' (or 'yyyy-MM-dd HH:mm:ss'); read back as DateTime
--   Yes/No     BOOLEAN, stored as 1 / 0; read back as Boolean
--   numbers    INTEGER (codes, ids, counts), NUMERIC (amounts, measures)
-- Policy, proposal, agency, branch, group, account and phone "numbers" are text, as in Access.
-- The vw* views of Visual LIC are plain tables here (the program only reads them), except vwStates,
-- which reads the state list (CombID 5) of SDCombDet as Form 905's query does.
-- Create:  sqlite3 Data/Vmp.accdb < Vmp.sql

CREATE TABLE AgMast (
    AgencyCd    TEXT COLLATE NOCASE PRIMARY KEY,
    ActualCd    TEXT COLLATE NOCASE,
    Name        TEXT COLLATE NOCASE,
    Address1    TEXT COLLATE NOCASE,
    TelNo1      TEXT COLLATE NOCASE,
    AgentSince  DATETIME,
    LicenceNo   TEXT COLLATE NOCASE,
    RenDate     DATETIME,
    DOCode      TEXT COLLATE NOCASE,
    DiviCode    TEXT COLLATE NOCASE,
    BranchNo    TEXT COLLATE NOCASE
);

CREATE TABLE BrnMast (
    BranchNo    TEXT COLLATE NOCASE PRIMARY KEY,
    BranName    TEXT COLLATE NOCASE,
    Division    TEXT COLLATE NOCASE
);

CREATE TABLE ULDiviMast (
    Dvno        TEXT COLLATE NOCASE PRIMARY KEY,
    Zoneno      TEXT COLLATE NOCASE
);

CREATE TABLE ULZoneMast (
    Zoneno      TEXT COLLATE NOCASE PRIMARY KEY
);

-- Groups (families) and their members
CREATE TABLE UCGrouMast (
    GrouID      INTEGER PRIMARY KEY,
    GrouCode    TEXT COLLATE NOCASE,
    GrouName    TEXT COLLATE NOCASE,
    HeadMembID  INTEGER
);

CREATE TABLE UCGrouDeta (
    MembID      INTEGER PRIMARY KEY,
    GrouID      INTEGER,
    MembInde    INTEGER,
    Salutation  TEXT COLLATE NOCASE,
    FirsName    TEXT COLLATE NOCASE,
    MiddName    TEXT COLLATE NOCASE,
    LastName    TEXT COLLATE NOCASE,
    FullName    TEXT COLLATE NOCASE,
    ShorName    TEXT COLLATE NOCASE,
    Gender      TEXT COLLATE NOCASE,
    BirtDate    DATETIME,
    MarrDate    DATETIME,
    Spouse      TEXT COLLATE NOCASE,
    Nationality TEXT COLLATE NOCASE,
    PAN         TEXT COLLATE NOCASE,
    PersMobi    TEXT COLLATE NOCASE,
    BusiMobi    TEXT COLLATE NOCASE,
    PersEmai    TEXT COLLATE NOCASE,
    AnnuInco    NUMERIC,
    EducCode    INTEGER,
    Education   TEXT COLLATE NOCASE,
    OccuCode    INTEGER,
    OccuType    INTEGER,
    RelaCode    INTEGER,
    CommAddrID  INTEGER,
    ResiAddrID  INTEGER,
    OffiAddrID  INTEGER,
    IsDead      BOOLEAN DEFAULT 0,
    DeatDate    DATETIME
);

CREATE TABLE ULGrouDeta (
    MembID       INTEGER PRIMARY KEY,
    FName        TEXT COLLATE NOCASE,
    MName        TEXT COLLATE NOCASE,
    PlacBirt     TEXT COLLATE NOCASE,
    Empl         TEXT COLLATE NOCASE,
    EmplPeri     TEXT COLLATE NOCASE,
    Duti         TEXT COLLATE NOCASE,
    Sour         TEXT COLLATE NOCASE,
    AgeProo      INTEGER,
    AdhaarCardNo TEXT COLLATE NOCASE
);

CREATE TABLE UCGrouMediHist (
    MembID      INTEGER PRIMARY KEY,
    Weight      NUMERIC,
    Height      NUMERIC,
    Chest       NUMERIC,
    Abdomen     NUMERIC,
    IdenMark    TEXT COLLATE NOCASE,
    MensDate    DATETIME,
    DeliDate    DATETIME
);

CREATE TABLE UCGrouFamiHist (
    FamiHistID  INTEGER PRIMARY KEY,
    MembID      INTEGER
);

CREATE TABLE UCGrouFamiHistDeta (
    FamiHistID  INTEGER,
    RelaCode    INTEGER,
    PresAge     INTEGER,
    Health      TEXT COLLATE NOCASE,
    DeatAge     INTEGER,
    DeatCase    TEXT COLLATE NOCASE
);

-- Addresses and telephones
CREATE TABLE UCAddrMast (
    AddrID      INTEGER PRIMARY KEY,
    Addr1       TEXT COLLATE NOCASE,
    Addr2       TEXT COLLATE NOCASE,
    Addr3       TEXT COLLATE NOCASE,
    Addr4       TEXT COLLATE NOCASE,
    City        TEXT COLLATE NOCASE,
    PinCode     TEXT COLLATE NOCASE,
    StatID      INTEGER,
    StatDesc    TEXT COLLATE NOCASE
);

CREATE TABLE UCTeleMast (
    TeleID      INTEGER PRIMARY KEY,
    TeleNo      TEXT COLLATE NOCASE
);

CREATE TABLE UCAddrTeleMapp (
    AddrID      INTEGER,
    TeleID      INTEGER
);

-- Banks
CREATE TABLE UCBankMast (
    BankShorName TEXT COLLATE NOCASE PRIMARY KEY,
    BankName     TEXT COLLATE NOCASE
);

CREATE TABLE UCMembBankAcco (
    MembID       INTEGER,
    BankShorName TEXT COLLATE NOCASE,
    BankName     TEXT COLLATE NOCASE,
    BankBran     TEXT COLLATE NOCASE,
    BankAccoType TEXT COLLATE NOCASE,
    BankAccoNumb TEXT COLLATE NOCASE,
    AcctHoldName TEXT COLLATE NOCASE,
    MICRNumb     TEXT COLLATE NOCASE,
    NEFTNumb     TEXT COLLATE NOCASE,
    IFSCCode     TEXT COLLATE NOCASE,
    BankAddrID   INTEGER
);

-- Clients (as held by the older client module: addresses, nominee birth dates)
CREATE TABLE Client1 (
    MembID      INTEGER,
    Name        TEXT COLLATE NOCASE,
    CAdd1       TEXT COLLATE NOCASE,
    CAdd2       TEXT COLLATE NOCASE,
    CAdd3       TEXT COLLATE NOCASE,
    CAdd4       TEXT COLLATE NOCASE,
    CPin        TEXT COLLATE NOCASE,
    DOBA        DATETIME,
    DOBR        DATETIME
);

-- Policies, proposals, riders
CREATE TABLE Policies (
    PolicyNo     TEXT COLLATE NOCASE PRIMARY KEY,
    MembID       INTEGER,
    PersCode     INTEGER,
    FamilyCode   TEXT COLLATE NOCASE,
    AgencyCd     TEXT COLLATE NOCASE,
    BranchNo     TEXT COLLATE NOCASE,
    Plan         INTEGER,
    Term         INTEGER,
    PremTerm     INTEGER,
    Sum          NUMERIC,
    ComDate      DATETIME,
    FUPDate      DATETIME,
    MatDate      DATETIME,
    Payment      TEXT COLLATE NOCASE,
    Status       TEXT COLLATE NOCASE,
    Nominee      TEXT COLLATE NOCASE,
    NomineeType  TEXT COLLATE NOCASE,
    Relation     TEXT COLLATE NOCASE,
    Appointee    TEXT COLLATE NOCASE,
    Loan         NUMERIC,
    Annuity      NUMERIC,
    AnnuOpti     TEXT COLLATE NOCASE,
    AnnuMode     TEXT COLLATE NOCASE,
    NCO          NUMERIC,
    SpouseMembID INTEGER
);

CREATE TABLE Proposals (
    ProposalNo   TEXT COLLATE NOCASE PRIMARY KEY,
    PolicyNo     TEXT COLLATE NOCASE,
    MembID       INTEGER,
    AgencyCd     TEXT COLLATE NOCASE,
    BranchNo     TEXT COLLATE NOCASE,
    Plan         INTEGER,
    Term         INTEGER,
    Sum          NUMERIC,
    ComDate      DATETIME,
    RegDate      DATETIME,
    BOCNo        TEXT COLLATE NOCASE,
    Nominee      TEXT COLLATE NOCASE,
    Relation     TEXT COLLATE NOCASE,
    Appointee    TEXT COLLATE NOCASE,
    Others       TEXT COLLATE NOCASE,
    AmtDeposited NUMERIC
);

CREATE TABLE ULNBBOCDeta (
    MembID      INTEGER,
    BOCNo       TEXT COLLATE NOCASE,
    BOCDate     DATETIME
);

CREATE TABLE RiderDetails (
    PolicyNo     TEXT COLLATE NOCASE,
    RideShorName TEXT COLLATE NOCASE
);

CREATE TABLE SLPoliExistCert (
    PolicyNo    TEXT COLLATE NOCASE,
    RenewalDate DATETIME
);

-- Combo lists (two generations: SCCombDeta and SDCombDet); CombID 5 states, 16 nominee types,
-- 73 education, 74 age proofs
CREATE TABLE SCCombDeta (
    CombID       INTEGER,
    BounColuText TEXT COLLATE NOCASE,
    ListFielText TEXT COLLATE NOCASE
);

CREATE TABLE SDCombDet (
    CombID      INTEGER,
    BounCoTe    TEXT COLLATE NOCASE,
    ListFiTe    TEXT COLLATE NOCASE
);

-- Views of Visual LIC
CREATE TABLE vwOccupation (
    OccuID      INTEGER PRIMARY KEY,
    Occupation  TEXT COLLATE NOCASE
);

CREATE TABLE vwOccupationType (
    OccuTypeID  INTEGER PRIMARY KEY,
    Description TEXT COLLATE NOCASE
);

CREATE TABLE vwRelations (
    RelaID      INTEGER PRIMARY KEY,
    Relation    TEXT COLLATE NOCASE
);

CREATE VIEW vwStates AS
    SELECT CAST(BounCoTe AS INTEGER) AS StatID, ListFiTe AS StatName FROM SDCombDet WHERE CombID = 5;

-- Rider sums assured of each policy
CREATE TABLE vwPolicyRiders (
    PolicyNo    TEXT COLLATE NOCASE PRIMARY KEY,
    TermRider   NUMERIC,
    DAB         NUMERIC,
    CI          NUMERIC,
    PWB         NUMERIC,
    AcciRider   NUMERIC
);
