CREATE OR ALTER PROCEDURE dbo.[AddUserActivity]
    @UserProfileId uniqueidentifier,
    @UserActivityTypeId int,
    @EntityId uniqueidentifier,
    @IsOnline bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.[UserActivity] ([Id], [UserProfileId], [UserActivityTypeId], [EntityId], [IsOnline], [DateCreated])
    VALUES (NEWID(), @UserProfileId, @UserActivityTypeId, @EntityId, @IsOnline, SYSUTCDATETIME());
END
