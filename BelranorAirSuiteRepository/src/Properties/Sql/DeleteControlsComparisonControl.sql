CREATE OR ALTER PROCEDURE dbo.[DeleteControlsComparisonControl]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[SimulatorControl] WHERE [Id] = @id;
END
