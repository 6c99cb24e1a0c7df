CREATE OR ALTER PROCEDURE dbo.[SyncAuditDataFiles]
    @ProjectId uniqueidentifier,
    @items dbo.[AuditDataFileType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE h FROM dbo.[DataFileChannelHeader] AS h
    WHERE h.[AuditDataFile_AirAuditId] = @ProjectId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = h.[AuditDataFile_Id]);
    DELETE t FROM dbo.[AuditDataFile] AS t
    WHERE t.[AirAuditId] = @ProjectId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id] AND t.[AirAuditId] = s.[AirAuditId]);
    MERGE dbo.[AuditDataFile] AS t
    USING @items AS s ON t.[Id] = s.[Id] AND t.[AirAuditId] = s.[AirAuditId]
    WHEN MATCHED THEN UPDATE SET
        [FileName] = s.[FileName],
        [LogStart] = s.[LogStart],
        [LogEnd] = s.[LogEnd],
        [SampleRate] = s.[SampleRate],
        [TotalSamples] = s.[TotalSamples],
        [DateSampleRatePartialHeader] = s.[DateSampleRatePartialHeader],
        [DateCreated] = s.[DateCreated]
    WHEN NOT MATCHED THEN INSERT ([Id], [AirAuditId], [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated])
        VALUES (s.[Id], s.[AirAuditId], s.[FileName], s.[LogStart], s.[LogEnd], s.[SampleRate], s.[TotalSamples], s.[DateSampleRatePartialHeader], s.[DateCreated]);
END
