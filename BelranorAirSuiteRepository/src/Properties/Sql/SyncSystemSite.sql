CREATE OR ALTER PROCEDURE dbo.[SyncSystemSite]
    @id uniqueidentifier,
    @city nvarchar(max),
    @elevation decimal(38, 18),
    @averageTemperature decimal(38, 18),
    @averageHumidity decimal(38, 18),
    @dateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[SystemSite] WHERE [Id] = @id)
        UPDATE dbo.[SystemSite] SET
            [City] = @city,
            [Elevation] = @elevation,
            [AverageTemperature] = @averageTemperature,
            [AverageHumidity] = @averageHumidity,
            [DateCreated] = @dateCreated
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SystemSite] ([Id], [City], [Elevation], [AverageTemperature], [AverageHumidity], [DateCreated])
        VALUES (@id, @city, @elevation, @averageTemperature, @averageHumidity, @dateCreated);
END
