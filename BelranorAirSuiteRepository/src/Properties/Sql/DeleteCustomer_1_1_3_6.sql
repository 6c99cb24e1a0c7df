CREATE OR ALTER PROCEDURE dbo.[DeleteCustomer]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @projects TABLE ([Id] uniqueidentifier PRIMARY KEY);
    INSERT INTO @projects SELECT [Id] FROM dbo.[Project] WHERE [CustomerId] = @id;
    DELETE FROM dbo.[DataFileChannelHeader] WHERE [AuditDataFile_AirAuditId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[CompressorSpecs] WHERE [AuditCompressor_AirAuditId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[CompressorSpecs] WHERE [SimulatorCagiCompressor_Id] IN (SELECT c.[Id] FROM dbo.[SimulatorCagiCompressor] AS c JOIN dbo.[Simulator] AS s ON s.[Id] = c.[SimulatorBasicComparisonId] WHERE s.[ProjectId] IN (SELECT [Id] FROM @projects));
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (SELECT c.[Id] FROM dbo.[SimulatorCagiCompressor] AS c JOIN dbo.[Simulator] AS s ON s.[Id] = c.[SimulatorBasicComparisonId] WHERE s.[ProjectId] IN (SELECT [Id] FROM @projects));
    DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT y.[Id] FROM dbo.[SimulatorSystem] AS y JOIN dbo.[Simulator] AS s ON s.[Id] = y.[SimulatorSystemComparison_Id] WHERE s.[ProjectId] IN (SELECT [Id] FROM @projects));
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT y.[Id] FROM dbo.[SimulatorSystem] AS y JOIN dbo.[Simulator] AS s ON s.[Id] = y.[SimulatorSystemComparison_Id] WHERE s.[ProjectId] IN (SELECT [Id] FROM @projects));
    DELETE FROM dbo.[ControlComparisonOutputSummary] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[CalculatorOutput] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[ProjectContact] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[AuditOutputCompressorSummary] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[AuditOutputSystemSummary] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[AuditSystemShift] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[AuditCompressorShift] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[HistogramBar] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[SystemComparisonOutputSystem] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[SystemRangePerformancePoint] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[SystemShiftSummary] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[Project] WHERE [Id] IN (SELECT [Id] FROM @projects);
    DELETE FROM dbo.[Contact] WHERE [CustomerId] = @id;
    DELETE FROM dbo.[LinkedCustomer] WHERE [CustomerId] = @id OR [LinkedCustomerId] = @id;
    DELETE FROM dbo.[Customer] WHERE [Id] = @id;
END
