CREATE OR ALTER PROCEDURE dbo.[SyncAuditCompressorMeasurements]
    @ProjectId uniqueidentifier,
    @items dbo.[AuditCompressorMeasurementType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[AuditCompressorMeasurement] AS t
    WHERE t.[AuditCompressor_AirAuditId] = @ProjectId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[AuditCompressorMeasurement] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [Index] = s.[Index],
        [CompressorId] = s.[CompressorId],
        [Name] = s.[Name],
        [PowerMeasurement] = s.[PowerMeasurement],
        [FlowMeasurement] = s.[FlowMeasurement],
        [PressureMeasurement] = s.[PressureMeasurement],
        [IsDefaultMeasurement] = s.[IsDefaultMeasurement],
        [AuditCompressor_Id] = s.[AuditCompressor_Id],
        [AuditCompressor_AirAuditId] = s.[AuditCompressor_AirAuditId]
    WHEN NOT MATCHED THEN INSERT ([Id], [Index], [CompressorId], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [AuditCompressor_Id], [AuditCompressor_AirAuditId])
        VALUES (s.[Id], s.[Index], s.[CompressorId], s.[Name], s.[PowerMeasurement], s.[FlowMeasurement], s.[PressureMeasurement], s.[IsDefaultMeasurement], s.[AuditCompressor_Id], s.[AuditCompressor_AirAuditId]);
END
