CREATE OR ALTER PROCEDURE dbo.[SyncDataFileChannelHeaders]
    @ProjectId uniqueidentifier,
    @items dbo.[DataFileChannelHeaderType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[DataFileChannelHeader] AS t
    WHERE t.[AuditDataFile_AirAuditId] = @ProjectId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[DataFileChannelHeader] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [DataFileChannelId] = s.[DataFileChannelId],
        [FileName] = s.[FileName],
        [ChannelNumber] = s.[ChannelNumber],
        [UnitKey] = s.[UnitKey],
        [Units] = s.[Units],
        [DateCreated] = s.[DateCreated],
        [AuditDataFile_Id] = s.[AuditDataFile_Id],
        [AuditDataFile_AirAuditId] = s.[AuditDataFile_AirAuditId],
        [ChannelName] = s.[ChannelName]
    WHEN NOT MATCHED THEN INSERT ([Id], [DataFileChannelId], [FileName], [ChannelNumber], [UnitKey], [Units], [DateCreated], [AuditDataFile_Id], [AuditDataFile_AirAuditId], [ChannelName])
        VALUES (s.[Id], s.[DataFileChannelId], s.[FileName], s.[ChannelNumber], s.[UnitKey], s.[Units], s.[DateCreated], s.[AuditDataFile_Id], s.[AuditDataFile_AirAuditId], s.[ChannelName]);
END
