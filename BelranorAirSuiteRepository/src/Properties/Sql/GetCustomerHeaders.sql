CREATE OR ALTER PROCEDURE dbo.[GetCustomerHeaders]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT [Id], [Name] FROM dbo.[Customer] ORDER BY [Name];
END
