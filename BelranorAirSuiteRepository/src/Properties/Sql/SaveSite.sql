CREATE OR ALTER PROCEDURE dbo.[SaveSite]
    @id uniqueidentifier,
    @city nvarchar(max),
    @UserProfileId uniqueidentifier,
    @locationId uniqueidentifier,
    @postalCode nvarchar(max),
    @elevation decimal(38, 18),
    @SummerAmbientTemperature decimal(38, 18),
    @WinterAmbientTemperature decimal(38, 18),
    @averageTemperature decimal(38, 18),
    @SummerRelativeHumidity decimal(38, 18),
    @WinterRelativeHumidity decimal(38, 18),
    @averageHumidity decimal(38, 18),
    @belranorAdded bit,
    @favorite bit
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[Site] WHERE [Id] = @id)
        UPDATE dbo.[Site] SET
            [City] = @city,
            [UserProfileId] = @UserProfileId,
            [LocationId] = @locationId,
            [PostalCode] = @postalCode,
            [Elevation] = @elevation,
            [SummerAmbientTemperature] = @SummerAmbientTemperature,
            [WinterAmbientTemperature] = @WinterAmbientTemperature,
            [AverageTemperature] = @averageTemperature,
            [SummerRelativeHumidity] = @SummerRelativeHumidity,
            [WinterRelativeHumidity] = @WinterRelativeHumidity,
            [AverageHumidity] = @averageHumidity,
            [BelranorAdded] = @belranorAdded,
            [Favorite] = @favorite,
            [DateModified] = SYSUTCDATETIME()
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[Site] ([Id], [City], [UserProfileId], [LocationId], [PostalCode], [Elevation], [SummerAmbientTemperature], [WinterAmbientTemperature], [AverageTemperature], [SummerRelativeHumidity], [WinterRelativeHumidity], [AverageHumidity], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
        VALUES (@id, @city, @UserProfileId, @locationId, @postalCode, @elevation, @SummerAmbientTemperature, @WinterAmbientTemperature, @averageTemperature, @SummerRelativeHumidity, @WinterRelativeHumidity, @averageHumidity, @belranorAdded, @favorite, SYSUTCDATETIME(), SYSUTCDATETIME());
    SELECT @id;
END
