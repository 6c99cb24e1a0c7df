CREATE OR ALTER PROCEDURE dbo.[GetCustomerLibraryDetails]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.[Id], c.[Name], c.[Address] AS [AddressLineOne], c.[City], l.[Name] AS [LocationName], r.[Name] AS [Region],
           c.[PostalCode], c.[Website], c.[PhoneNumber] AS [Phone], ISNULL(fc.[Name], '') AS [FirstContactName], fc.[Name] AS [PointOfContact],
           fc.[PhoneNumber] AS [PointOfContactPhone], fc.[Email] AS [PointOfContactEmail],
           (SELECT COUNT(*) FROM dbo.[Contact] AS n WHERE n.[CustomerId] = c.[Id]) AS [ContactCount], c.[BelranorAdded]
    FROM dbo.[Customer] AS c
    LEFT JOIN dbo.[Location] AS l ON l.[Id] = c.[LocationId]
    LEFT JOIN dbo.[Region] AS r ON r.[Id] = l.[RegionId]
    OUTER APPLY (SELECT TOP 1 [Name], [PhoneNumber], [Email] FROM dbo.[Contact] WHERE [CustomerId] = c.[Id] ORDER BY [DateCreated]) AS fc
    ORDER BY c.[Name];
END
