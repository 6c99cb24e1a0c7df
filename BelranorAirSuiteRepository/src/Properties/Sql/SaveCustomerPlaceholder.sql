-- The user's "Shared Projects" customer, which holds the copies of projects shared for review.
CREATE OR ALTER PROCEDURE dbo.[SaveCustomerPlaceholder]
    @UserProfileId uniqueidentifier,
    @customerId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF NOT EXISTS (SELECT 1 FROM dbo.[Customer] WHERE [Id] = @customerId)
        INSERT INTO dbo.[Customer] ([Id], [UserProfileId], [Name], [Address], [City], [Country], [PostalCode], [BelranorAdded], [DateModified], [DateCreated])
        VALUES (@customerId, @UserProfileId, N'Shared Projects', N'', N'', N'', N'', 0, '1753-01-01', SYSUTCDATETIME());
END
