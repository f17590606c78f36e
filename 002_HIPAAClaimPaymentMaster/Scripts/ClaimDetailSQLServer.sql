CREATE TABLE EDI_ClaimDetail (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ClaimID int,
    LineControlNo varchar(80),
    RevenueCode varchar(80),
    ProcedureQual varchar(80),
    ProcedureCode varchar(80),
    Modifier1 varchar(80),
    Modifier2 varchar(80),
    Modifier3 varchar(80),
    Modifier4 varchar(80),
    ProcedureDescription varchar(255),
    Charge decimal(15,2),
    UnitType varchar(80),
    Units decimal(15,4),
    ServiceDateFrom varchar(80),
    ServiceDateTo varchar(80)
)
