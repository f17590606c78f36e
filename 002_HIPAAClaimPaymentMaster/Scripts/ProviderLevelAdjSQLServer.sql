CREATE TABLE EDI_ProviderLevelAdjustments (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PaymentID int,
    ProviderID varchar(80),
    FiscalPeriodDate varchar(80),
    AdjustmentReason varchar(80),
    AdjustmentIdentifier varchar(80),
    AdjustmentAmount decimal(15,2)
)
