CREATE TABLE ClaimAdjustmentPayment (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PaymentID varchar(80),
    ProviderID varchar(80),
    TradingPartnerID varchar(80),
    PaymentAmount decimal(15,2),
    PaymentDate datetime,
    FiscalPeriodDate datetime,
    AdjustmentReason varchar(80),
    AdjustmentIdentifier varchar(80),
    AdjustmentAmount decimal(15,2),
    AdjustmentReason2 varchar(80),
    AdjustmentIdentifier2 varchar(80),
    AdjustmentAmount2 decimal(15,2),
    CreationDate datetime,
    FilePath varchar(255)
)
