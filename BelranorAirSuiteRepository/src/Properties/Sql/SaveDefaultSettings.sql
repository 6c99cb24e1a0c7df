CREATE OR ALTER PROCEDURE dbo.[SaveDefaultSettings]
    @Id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserSettings] WHERE [Id] = @Id)
        INSERT INTO dbo.[UserSettings] ([Id], [RegionId], [LoadedPercent], [DateCreated])
        VALUES (@Id, (SELECT TOP 1 [Id] FROM dbo.[Region] WHERE [Name] = N'North America'), 80, SYSUTCDATETIME());
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserUnitSettings] WHERE [Id] = @Id)
        INSERT INTO dbo.[UserUnitSettings] ([Id], [DistanceUnitId], [FlowUnitId], [PowerUnitId], [PressureUnitId], [TemperatureUnitId], [VolumeUnitId], [MonetaryUnit], [DateCreated])
        VALUES (@Id, 1, 3, 9, 17, 11, 14, N'$', SYSUTCDATETIME());
END
