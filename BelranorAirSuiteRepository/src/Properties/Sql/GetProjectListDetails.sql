CREATE OR ALTER PROCEDURE dbo.[GetProjectListDetails]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.[Id], c.[UserProfileId], c.[Name], c.[Address], c.[City], c.[LocationId], l.[Name] AS [LocationName], c.[Country], c.[PostalCode],
           c.[Website], c.[PhoneNumber], c.[BelranorAdded], c.[DateCreated], c.[DateModified],
           p.[Id] AS [ProjectId], p.[Name] AS [ProjectName], p.[DateCreated] AS [ProjectDateCreated], p.[DateModified] AS [ProjectDateModified]
    FROM dbo.[Customer] AS c
    LEFT JOIN dbo.[Location] AS l ON l.[Id] = c.[LocationId]
    LEFT JOIN dbo.[Project] AS p ON p.[CustomerId] = c.[Id]
    ORDER BY c.[Name], p.[Name];
END
