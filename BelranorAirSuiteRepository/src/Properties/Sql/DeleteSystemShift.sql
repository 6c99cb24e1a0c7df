CREATE OR ALTER PROCEDURE dbo.[DeleteSystemShift]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[SystemShift] WHERE [Id] = @id;
END
