CREATE TABLE EDI_ClaimLevelAdjustments (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ClaimID int,
    AdjustmentGroup varchar(80),
    AdjustmentReason varchar(80),
    AdjustmentAmount decimal(15,2),
    AdjustmentQty decimal(15,4)
)
