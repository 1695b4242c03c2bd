-- Stand-in for Vmpsys.accdb, the system database of Visual LIC (plan master), as an SQLite database read by
-- the System.Data.OleDb stand-in (stubs/OleDb); the program reaches it as [<path>\Vmpsys.accdb; Pwd=..].SLPlanMast.
-- PlanNumb is text (queries join it to Cstr(Policies.Plan)); PlanType 'A' annuity, 'H'/'UH' health, 'J' joint...;
-- PlanCate 'A' annuity; SBRateTabl <> 0 for plans paying survival benefits.
-- Create:  sqlite3 Data/Vmpsys.accdb < Vmpsys.sql

CREATE TABLE SLPlanMast (
    PlanNumb    TEXT COLLATE NOCASE PRIMARY KEY,
    PlanName    TEXT COLLATE NOCASE,
    PlanType    TEXT COLLATE NOCASE,
    PlanCate    TEXT COLLATE NOCASE,
    SBRateTabl  INTEGER DEFAULT 0
);
