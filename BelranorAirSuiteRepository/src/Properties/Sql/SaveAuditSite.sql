CREATE OR ALTER PROCEDURE dbo.[SaveAuditSite]
    @id uniqueidentifier,
    @city nvarchar(max),
    @elevation decimal(38, 18),
    @averageTemperature decimal(38, 18),
    @averageHumidity decimal(38, 18)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[AuditSite] WHERE [Id] = @id)
        UPDATE dbo.[AuditSite] SET
            [City] = @city,
            [Elevation] = @elevation,
            [AverageTemperature] = @averageTemperature,
            [AverageHumidity] = @averageHumidity
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[AuditSite] ([Id], [City], [Elevation], [AverageTemperature], [AverageHumidity], [DateCreated])
        VALUES (@id, @city, @elevation, @averageTemperature, @averageHumidity, SYSUTCDATETIME());
    SELECT @id;
END
