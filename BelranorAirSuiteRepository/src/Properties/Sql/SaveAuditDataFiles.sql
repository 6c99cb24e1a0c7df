CREATE OR ALTER PROCEDURE dbo.[SaveAuditDataFiles]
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
      AND NOT EXISTS (SELECT 1 FROM (SELECT * FROM @items WHERE [Id] <> '00000000-0000-0000-0000-000000000000') AS s WHERE t.[Id] = s.[Id] AND t.[AirAuditId] = @ProjectId);
    MERGE dbo.[AuditDataFile] AS t
    USING (SELECT * FROM @items WHERE [Id] <> '00000000-0000-0000-0000-000000000000') AS s ON t.[Id] = s.[Id] AND t.[AirAuditId] = @ProjectId
    WHEN MATCHED THEN UPDATE SET
        [FileName] = s.[FileName],
        [LogStart] = s.[LogStart],
        [LogEnd] = s.[LogEnd],
        [SampleRate] = s.[SampleRate],
        [TotalSamples] = s.[TotalSamples],
        [DateSampleRatePartialHeader] = s.[DateSampleRatePartialHeader],
        [DateCreated] = s.[DateCreated]
    WHEN NOT MATCHED THEN INSERT ([Id], [AirAuditId], [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated])
        VALUES (s.[Id], @ProjectId, s.[FileName], s.[LogStart], s.[LogEnd], s.[SampleRate], s.[TotalSamples], s.[DateSampleRatePartialHeader], s.[DateCreated]);
    INSERT INTO dbo.[AuditDataFile] ([Id], [AirAuditId], [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated])
        SELECT NEWID(), @ProjectId, [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated]
        FROM @items WHERE [Id] = '00000000-0000-0000-0000-000000000000';
    SELECT [Id], [FileName] FROM dbo.[AuditDataFile] WHERE [AirAuditId] = @ProjectId;
END
