CREATE OR ALTER PROCEDURE dbo.[DeleteProjectUserStatus]
    @projectId uniqueidentifier,
    @userProfileId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[ProjectUserStatus] WHERE [ProjectId] = @projectId AND [UserId] = @userProfileId;
END
