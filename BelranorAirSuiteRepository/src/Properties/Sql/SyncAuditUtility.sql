CREATE OR ALTER PROCEDURE dbo.[SyncAuditUtility]
    @id uniqueidentifier,
    @name nvarchar(max),
    @baseRate decimal(38, 18),
    @demandRate decimal(38, 18),
    @dateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[AuditUtility] WHERE [Id] = @id)
        UPDATE dbo.[AuditUtility] SET
            [Name] = @name,
            [BaseRate] = @baseRate,
            [DemandRate] = @demandRate,
            [DateCreated] = @dateCreated
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[AuditUtility] ([Id], [Name], [BaseRate], [DemandRate], [DateCreated])
        VALUES (@id, @name, @baseRate, @demandRate, @dateCreated);
END
