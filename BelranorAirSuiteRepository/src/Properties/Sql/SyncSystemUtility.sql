CREATE OR ALTER PROCEDURE dbo.[SyncSystemUtility]
    @id uniqueidentifier,
    @name nvarchar(max),
    @baseRate decimal(38, 18),
    @demandRate decimal(38, 18),
    @dateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[SystemUtility] WHERE [Id] = @id)
        UPDATE dbo.[SystemUtility] SET
            [Name] = @name,
            [BaseRate] = @baseRate,
            [DemandRate] = @demandRate,
            [DateCreated] = @dateCreated
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SystemUtility] ([Id], [Name], [BaseRate], [DemandRate], [DateCreated])
        VALUES (@id, @name, @baseRate, @demandRate, @dateCreated);
END
