CREATE OR ALTER PROCEDURE dbo.[SyncProject]
    @id uniqueidentifier,
    @UserProfileId uniqueidentifier,
    @CustomerId uniqueidentifier,
    @Name nvarchar(max),
    @dateCreated datetime2,
    @dateModified datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[Project] WHERE [Id] = @id)
        UPDATE dbo.[Project] SET
            [UserProfileId] = @UserProfileId,
            [CustomerId] = @CustomerId,
            [Name] = @Name,
            [DateCreated] = @dateCreated,
            [DateModified] = @dateModified
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[Project] ([Id], [UserProfileId], [CustomerId], [Name], [DateCreated], [DateModified])
        VALUES (@id, @UserProfileId, @CustomerId, @Name, @dateCreated, @dateModified);
END
