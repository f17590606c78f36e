CREATE TABLE TradingPartner (
    ID varchar(80) NOT NULL PRIMARY KEY,
    Name varchar(80)
)
