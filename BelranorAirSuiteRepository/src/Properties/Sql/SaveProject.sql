CREATE OR ALTER PROCEDURE dbo.[SaveProject]
    @Id uniqueidentifier,
    @UserProfileId uniqueidentifier,
    @customerId uniqueidentifier,
    @name nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[Project] WHERE [Id] = @Id)
        UPDATE dbo.[Project] SET
            [UserProfileId] = @UserProfileId,
            [CustomerId] = @customerId,
            [Name] = @name,
            [DateModified] = SYSUTCDATETIME()
        WHERE [Id] = @Id;
    ELSE
        INSERT INTO dbo.[Project] ([Id], [UserProfileId], [CustomerId], [Name], [DateModified], [DateCreated])
        VALUES (@Id, @UserProfileId, @customerId, @name, SYSUTCDATETIME(), SYSUTCDATETIME());
END
