CREATE OR ALTER PROCEDURE dbo.[DeleteSystemComparison]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT [Id] FROM dbo.[SimulatorSystem] WHERE [SimulatorSystemComparison_Id] = @id);
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT [Id] FROM dbo.[SimulatorSystem] WHERE [SimulatorSystemComparison_Id] = @id);
    DELETE FROM dbo.[Simulator] WHERE [Id] = @id;
END
