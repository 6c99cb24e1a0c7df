CREATE OR ALTER PROCEDURE dbo.[DeleteProject]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[DataFileChannelHeader] WHERE [AuditDataFile_AirAuditId] IN (@id);
    DELETE FROM dbo.[CompressorSpecs] WHERE [AuditCompressor_AirAuditId] IN (@id);
    DELETE FROM dbo.[CompressorSpecs] WHERE [SimulatorCagiCompressor_Id] IN (SELECT c.[Id] FROM dbo.[SimulatorCagiCompressor] AS c JOIN dbo.[Simulator] AS s ON s.[Id] = c.[SimulatorBasicComparisonId] WHERE s.[ProjectId] IN (@id));
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (SELECT c.[Id] FROM dbo.[SimulatorCagiCompressor] AS c JOIN dbo.[Simulator] AS s ON s.[Id] = c.[SimulatorBasicComparisonId] WHERE s.[ProjectId] IN (@id));
    DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT y.[Id] FROM dbo.[SimulatorSystem] AS y JOIN dbo.[Simulator] AS s ON s.[Id] = y.[SimulatorSystemComparison_Id] WHERE s.[ProjectId] IN (@id));
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT y.[Id] FROM dbo.[SimulatorSystem] AS y JOIN dbo.[Simulator] AS s ON s.[Id] = y.[SimulatorSystemComparison_Id] WHERE s.[ProjectId] IN (@id));
    DELETE FROM dbo.[ControlComparisonOutputSummary] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[CalculatorOutput] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[ProjectContact] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[AuditOutputCompressorSummary] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[AuditOutputSystemSummary] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[AuditSystemShift] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[AuditCompressorShift] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[HistogramBar] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[SystemComparisonOutputSystem] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[SystemRangePerformancePoint] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[SystemShiftSummary] WHERE [ProjectId] IN (@id);
    DELETE FROM dbo.[Project] WHERE [Id] IN (@id);
END
