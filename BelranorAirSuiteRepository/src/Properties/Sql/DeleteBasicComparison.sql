CREATE OR ALTER PROCEDURE dbo.[DeleteBasicComparison]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [SimulatorCagiCompressor_Id] IN (SELECT [Id] FROM dbo.[SimulatorCagiCompressor] WHERE [SimulatorBasicComparisonId] = @id);
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (SELECT [Id] FROM dbo.[SimulatorCagiCompressor] WHERE [SimulatorBasicComparisonId] = @id);
    DELETE FROM dbo.[Simulator] WHERE [Id] = @id;
END
