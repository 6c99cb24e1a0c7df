CREATE OR ALTER PROCEDURE dbo.[SyncCompressorMeasurements]
    @CompressorId uniqueidentifier,
    @items dbo.[CompressorMeasurementType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[CompressorMeasurement] AS t
    WHERE t.[CompressorId] = @CompressorId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[CompressorMeasurement] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [CompressorId] = s.[CompressorId],
        [Index] = s.[Index],
        [Name] = s.[Name],
        [PowerMeasurement] = s.[PowerMeasurement],
        [FlowMeasurement] = s.[FlowMeasurement],
        [PressureMeasurement] = s.[PressureMeasurement],
        [IsDefaultMeasurement] = s.[IsDefaultMeasurement]
    WHEN NOT MATCHED THEN INSERT ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement])
        VALUES (CASE WHEN s.[Id] = '00000000-0000-0000-0000-000000000000' THEN NEWID() ELSE s.[Id] END, @CompressorId, s.[Index], s.[Name], s.[PowerMeasurement], s.[FlowMeasurement], s.[PressureMeasurement], s.[IsDefaultMeasurement]);
END
