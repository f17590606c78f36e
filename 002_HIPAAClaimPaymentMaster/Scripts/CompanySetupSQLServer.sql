CREATE TABLE COMPANY_SETUP (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name varchar(60),
    EIN varchar(15),
    BankName varchar(60),
    RoutingNo varchar(15),
    -- PM_SubtractPrevPayments varchar(1),
    -- PM_Default varchar(1),
    -- PM_DefCStatusCat varchar(10),
    -- PM_DefCStatus varchar(10),
    -- PM_Def varchar(1),
    -- PM_ClaimStatusCategory varchar(10),
    -- PM_ClaimStatus varchar(10),
    FileID varchar(15),
    SenderIDQualifier varchar(2),
    SenderID varchar(15)
)
