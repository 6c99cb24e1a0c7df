CREATE OR ALTER PROCEDURE dbo.[SyncAuditSite]
    @id uniqueidentifier,
    @city nvarchar(max),
    @elevation decimal(38, 18),
    @averageTemperature decimal(38, 18),
    @averageHumidity decimal(38, 18),
    @dateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[AuditSite] WHERE [Id] = @id)
        UPDATE dbo.[AuditSite] SET
            [City] = @city,
            [Elevation] = @elevation,
            [AverageTemperature] = @averageTemperature,
            [AverageHumidity] = @averageHumidity,
            [DateCreated] = @dateCreated
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[AuditSite] ([Id], [City], [Elevation], [AverageTemperature], [AverageHumidity], [DateCreated])
        VALUES (@id, @city, @elevation, @averageTemperature, @averageHumidity, @dateCreated);
END
