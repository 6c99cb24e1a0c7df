CREATE OR ALTER PROCEDURE dbo.[DeleteSimulatorCompressorMeasurement]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [Id] = @id;
END
