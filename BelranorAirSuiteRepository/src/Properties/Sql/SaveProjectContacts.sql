CREATE OR ALTER PROCEDURE dbo.[SaveProjectContacts]
    @items dbo.[ProjectContactType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[ProjectContact] AS t
    WHERE t.[ProjectId] IN (SELECT [ProjectId] FROM @items)
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[ProjectContact] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [ProjectId] = s.[ProjectId],
        [Name] = s.[Name],
        [PhoneNumber] = s.[PhoneNumber],
        [Email] = s.[Email],
        [DateCreated] = s.[DateCreated]
    WHEN NOT MATCHED THEN INSERT ([Id], [ProjectId], [Name], [PhoneNumber], [Email], [DateCreated])
        VALUES (s.[Id], s.[ProjectId], s.[Name], s.[PhoneNumber], s.[Email], s.[DateCreated]);
END
