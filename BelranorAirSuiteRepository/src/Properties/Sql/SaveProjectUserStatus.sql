CREATE OR ALTER PROCEDURE dbo.[SaveProjectUserStatus]
    @projectId uniqueidentifier,
    @userProfileId uniqueidentifier,
    @statusId int
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[ProjectUserStatus] WHERE [ProjectId] = @projectId AND [UserId] = @userProfileId)
        UPDATE dbo.[ProjectUserStatus] SET
            [StatusId] = @statusId,
            [StatusDate] = SYSUTCDATETIME()
        WHERE [ProjectId] = @projectId AND [UserId] = @userProfileId;
    ELSE
        INSERT INTO dbo.[ProjectUserStatus] ([ProjectId], [UserId], [StatusId], [StatusDate])
        VALUES (@projectId, @userProfileId, @statusId, SYSUTCDATETIME());
END
