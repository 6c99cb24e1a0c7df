CREATE OR ALTER PROCEDURE dbo.[SyncCustomer]
    @id uniqueidentifier,
    @UserProfileId uniqueidentifier,
    @Name nvarchar(150),
    @Address nvarchar(150),
    @City nvarchar(100),
    @LocationId uniqueidentifier,
    @Country nvarchar(100),
    @PostalCode nvarchar(25),
    @Website nvarchar(150),
    @PhoneNumber nvarchar(50),
    @BelranorAdded bit,
    @dateCreated datetime2,
    @dateModified datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[Customer] WHERE [Id] = @id)
        UPDATE dbo.[Customer] SET
            [UserProfileId] = @UserProfileId,
            [Name] = @Name,
            [Address] = @Address,
            [City] = @City,
            [LocationId] = @LocationId,
            [Country] = @Country,
            [PostalCode] = @PostalCode,
            [Website] = @Website,
            [PhoneNumber] = @PhoneNumber,
            [BelranorAdded] = @BelranorAdded,
            [DateCreated] = @dateCreated,
            [DateModified] = @dateModified
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[Customer] ([Id], [UserProfileId], [Name], [Address], [City], [LocationId], [Country], [PostalCode], [Website], [PhoneNumber], [BelranorAdded], [DateCreated], [DateModified])
        VALUES (@id, @UserProfileId, @Name, @Address, @City, @LocationId, @Country, @PostalCode, @Website, @PhoneNumber, @BelranorAdded, @dateCreated, @dateModified);
END
