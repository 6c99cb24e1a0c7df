CREATE OR ALTER PROCEDURE dbo.[SyncUserProfile]
    @Id uniqueidentifier,
    @ObjectId nvarchar(max),
    @Email nvarchar(max),
    @CompanyName nvarchar(max),
    @DistributorId nvarchar(max),
    @FirstName nvarchar(max),
    @LastName nvarchar(max),
    @Address nvarchar(max),
    @City nvarchar(max),
    @PostalCode nvarchar(max),
    @PhoneNumber nvarchar(max),
    @IsAuthorized bit,
    @RegionId int,
    @DateCreated datetime2,
    @Location nvarchar(max),
    @DateModified datetime2,
    @IsAccountDisabled bit
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[UserProfile] WHERE [Id] = @Id)
        UPDATE dbo.[UserProfile] SET
            [ObjectId] = @ObjectId,
            [Email] = @Email,
            [CompanyName] = @CompanyName,
            [DistributorId] = @DistributorId,
            [FirstName] = @FirstName,
            [LastName] = @LastName,
            [Address] = @Address,
            [City] = @City,
            [PostalCode] = @PostalCode,
            [PhoneNumber] = @PhoneNumber,
            [IsAuthorized] = @IsAuthorized,
            [RegionId] = @RegionId,
            [DateCreated] = @DateCreated,
            [Location] = @Location,
            [DateModified] = @DateModified,
            [IsAccountDisabled] = @IsAccountDisabled
        WHERE [Id] = @Id;
    ELSE
        INSERT INTO dbo.[UserProfile] ([Id], [ObjectId], [Email], [CompanyName], [DistributorId], [FirstName], [LastName], [Address], [City], [PostalCode], [PhoneNumber], [IsAuthorized], [RegionId], [DateCreated], [Location], [DateModified], [IsAccountDisabled])
        VALUES (@Id, @ObjectId, @Email, @CompanyName, @DistributorId, @FirstName, @LastName, @Address, @City, @PostalCode, @PhoneNumber, @IsAuthorized, @RegionId, @DateCreated, @Location, @DateModified, @IsAccountDisabled);
END
