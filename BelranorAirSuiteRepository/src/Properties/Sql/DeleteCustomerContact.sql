CREATE OR ALTER PROCEDURE dbo.[DeleteCustomerContact]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[Contact] WHERE [Id] = @id;
END
