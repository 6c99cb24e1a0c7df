CREATE OR ALTER PROCEDURE dbo.[SyncProjectCustomer]
    @id uniqueidentifier,
    @Name nvarchar(max),
    @Website nvarchar(max),
    @PhoneNumber nvarchar(max),
    @Address nvarchar(max),
    @City nvarchar(max),
    @State nvarchar(max),
    @PostalCode nvarchar(max),
    @dateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[ProjectCustomer] WHERE [Id] = @id)
        UPDATE dbo.[ProjectCustomer] SET
            [Name] = @Name,
            [Website] = @Website,
            [PhoneNumber] = @PhoneNumber,
            [Address] = @Address,
            [City] = @City,
            [State] = @State,
            [PostalCode] = @PostalCode,
            [DateCreated] = @dateCreated
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[ProjectCustomer] ([Id], [Name], [Website], [PhoneNumber], [Address], [City], [State], [PostalCode], [DateCreated])
        VALUES (@id, @Name, @Website, @PhoneNumber, @Address, @City, @State, @PostalCode, @dateCreated);
END
