-- Every user profile has its settings rows, which the settings screens read.
INSERT INTO dbo.[UserSettings] ([Id], [RegionId], [LoadedPercent], [DateCreated])
SELECT p.[Id], p.[RegionId], 0, SYSUTCDATETIME() FROM dbo.[UserProfile] AS p
WHERE NOT EXISTS (SELECT 1 FROM dbo.[UserSettings] AS s WHERE s.[Id] = p.[Id]);
INSERT INTO dbo.[UserUnitSettings] ([Id], [DistanceUnitId], [FlowUnitId], [PowerUnitId], [PressureUnitId], [TemperatureUnitId], [VolumeUnitId], [MonetaryUnit], [DateCreated])
SELECT s.[Id], 1, 3, 9, 17, 11, 14, N'$', SYSUTCDATETIME() FROM dbo.[UserSettings] AS s
WHERE NOT EXISTS (SELECT 1 FROM dbo.[UserUnitSettings] AS u WHERE u.[Id] = s.[Id])
  AND EXISTS (SELECT 1 FROM dbo.[Unit] WHERE [Id] = 17);
