CREATE VIEW StoredPayee AS
    SELECT * FROM Payee
