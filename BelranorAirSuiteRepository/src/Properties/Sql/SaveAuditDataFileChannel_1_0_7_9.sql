CREATE OR ALTER PROCEDURE dbo.[SaveAuditDataFileChannel]
    @id uniqueidentifier,
    @ChannelData varbinary(max)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[AuditDataFileChannel] WHERE [Id] = @id)
        UPDATE dbo.[AuditDataFileChannel] SET
            [ChannelData] = @ChannelData
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[AuditDataFileChannel] ([Id], [ChannelData], [DateCreated])
        VALUES (@id, @ChannelData, SYSUTCDATETIME());
    SELECT @id;
END
