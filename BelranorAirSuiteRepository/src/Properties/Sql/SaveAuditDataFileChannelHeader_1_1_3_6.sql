CREATE OR ALTER PROCEDURE dbo.[SaveAuditDataFileChannelHeader]
    @id uniqueidentifier,
    @DataFileChannelId uniqueidentifier,
    @FileName nvarchar(max),
    @ChannelNumber int,
    @UnitKey nvarchar(max),
    @Units nvarchar(max),
    @DataFileId uniqueidentifier,
    @AuditId uniqueidentifier,
    @ChannelName nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[DataFileChannelHeader] WHERE [Id] = @id)
        UPDATE dbo.[DataFileChannelHeader] SET
            [DataFileChannelId] = @DataFileChannelId,
            [FileName] = @FileName,
            [ChannelNumber] = @ChannelNumber,
            [UnitKey] = @UnitKey,
            [Units] = @Units,
            [AuditDataFile_Id] = @DataFileId,
            [AuditDataFile_AirAuditId] = @AuditId,
            [ChannelName] = @ChannelName
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[DataFileChannelHeader] ([Id], [DataFileChannelId], [FileName], [ChannelNumber], [UnitKey], [Units], [AuditDataFile_Id], [AuditDataFile_AirAuditId], [ChannelName], [DateCreated])
        VALUES (@id, @DataFileChannelId, @FileName, @ChannelNumber, @UnitKey, @Units, @DataFileId, @AuditId, @ChannelName, SYSUTCDATETIME());
    SELECT @id;
END
