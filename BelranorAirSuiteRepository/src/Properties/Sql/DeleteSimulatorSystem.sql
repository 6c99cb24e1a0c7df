CREATE OR ALTER PROCEDURE dbo.[DeleteSimulatorSystem]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (@id);
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (@id);
    DELETE FROM dbo.[SimulatorSystem] WHERE [Id] = @id;
END
