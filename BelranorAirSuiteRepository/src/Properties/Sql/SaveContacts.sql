CREATE OR ALTER PROCEDURE dbo.[SaveContacts]
    @items dbo.[ContactType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[Contact] AS t
    WHERE t.[CustomerId] IN (SELECT [CustomerId] FROM @items)
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[Contact] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [CustomerId] = s.[CustomerId],
        [Name] = s.[Name],
        [PhoneNumber] = s.[PhoneNumber],
        [Extension] = s.[Extension],
        [Email] = s.[Email],
        [Title] = s.[Title],
        [DateCreated] = s.[DateCreated]
    WHEN NOT MATCHED THEN INSERT ([Id], [CustomerId], [Name], [PhoneNumber], [Extension], [Email], [Title], [DateCreated])
        VALUES (s.[Id], s.[CustomerId], s.[Name], s.[PhoneNumber], s.[Extension], s.[Email], s.[Title], s.[DateCreated]);
END
