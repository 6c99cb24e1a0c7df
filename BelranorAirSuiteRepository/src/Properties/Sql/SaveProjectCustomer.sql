CREATE OR ALTER PROCEDURE dbo.[SaveProjectCustomer]
    @Id uniqueidentifier,
    @Name nvarchar(max),
    @Website nvarchar(max),
    @PhoneNumber nvarchar(max),
    @Address nvarchar(max),
    @City nvarchar(max),
    @State nvarchar(max),
    @PostalCode nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[ProjectCustomer] WHERE [Id] = @Id)
        UPDATE dbo.[ProjectCustomer] SET
            [Name] = @Name,
            [Website] = @Website,
            [PhoneNumber] = @PhoneNumber,
            [Address] = @Address,
            [City] = @City,
            [State] = @State,
            [PostalCode] = @PostalCode
        WHERE [Id] = @Id;
    ELSE
        INSERT INTO dbo.[ProjectCustomer] ([Id], [Name], [Website], [PhoneNumber], [Address], [City], [State], [PostalCode], [DateCreated])
        VALUES (@Id, @Name, @Website, @PhoneNumber, @Address, @City, @State, @PostalCode, SYSUTCDATETIME());
END
