CREATE OR ALTER PROCEDURE dbo.[SyncBasicComparisonCompressorMeasurements]
    @basicComparisonId uniqueidentifier,
    @items dbo.[SimulatorCompressorMeasurementType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[SimulatorCompressorMeasurement] AS t
    WHERE t.[SimulatorCagiCompressor_Id] IN (SELECT [Id] FROM dbo.[SimulatorCagiCompressor] WHERE [SimulatorBasicComparisonId] = @basicComparisonId)
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[SimulatorCompressorMeasurement] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [CompressorId] = s.[CompressorId],
        [Index] = s.[Index],
        [Name] = s.[Name],
        [PowerMeasurement] = s.[PowerMeasurement],
        [FlowMeasurement] = s.[FlowMeasurement],
        [PressureMeasurement] = s.[PressureMeasurement],
        [IsDefaultMeasurement] = s.[IsDefaultMeasurement],
        [SimulatorCagiCompressor_Id] = s.[SimulatorCagiCompressor_Id],
        [SystemCompressor_Id] = s.[SystemCompressor_Id],
        [SystemCompressor_SimulatorSystemId] = s.[SystemCompressor_SimulatorSystemId]
    WHEN NOT MATCHED THEN INSERT ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [SimulatorCagiCompressor_Id], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId])
        VALUES (s.[Id], s.[CompressorId], s.[Index], s.[Name], s.[PowerMeasurement], s.[FlowMeasurement], s.[PressureMeasurement], s.[IsDefaultMeasurement], s.[SimulatorCagiCompressor_Id], s.[SystemCompressor_Id], s.[SystemCompressor_SimulatorSystemId]);
END
