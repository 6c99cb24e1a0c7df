CREATE OR ALTER PROCEDURE dbo.[SaveSystemUtility]
    @id uniqueidentifier,
    @name nvarchar(max),
    @baseRate decimal(38, 18),
    @demandRate decimal(38, 18)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SystemUtility] WHERE [Id] = @id)
        UPDATE dbo.[SystemUtility] SET
            [Name] = @name,
            [BaseRate] = @baseRate,
            [DemandRate] = @demandRate
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SystemUtility] ([Id], [Name], [BaseRate], [DemandRate], [DateCreated])
        VALUES (@id, @name, @baseRate, @demandRate, SYSUTCDATETIME());
    SELECT @id;
END
