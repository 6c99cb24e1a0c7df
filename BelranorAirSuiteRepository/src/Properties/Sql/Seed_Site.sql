-- Library sites of the account.
IF NOT EXISTS (SELECT 1 FROM dbo.[Site] WHERE [Id] = '6377136E-95CD-5DFD-8024-EBAEFD91195A')
    INSERT INTO dbo.[Site] ([Id], [UserProfileId], [City], [LocationId], [PostalCode], [Elevation], [SummerAmbientTemperature], [WinterAmbientTemperature], [AverageTemperature], [SummerRelativeHumidity], [WinterRelativeHumidity], [AverageHumidity], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
    SELECT '6377136E-95CD-5DFD-8024-EBAEFD91195A', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'Cleveland', [Id], N'44101', 650, 83, 25, 50, 70, 70, 70, 1, 0, SYSUTCDATETIME(), SYSUTCDATETIME() FROM dbo.[Location] WHERE [Name] = N'Ohio';
IF NOT EXISTS (SELECT 1 FROM dbo.[Site] WHERE [Id] = '0258F74D-F13F-5FC0-8AD6-EE632964E7C3')
    INSERT INTO dbo.[Site] ([Id], [UserProfileId], [City], [LocationId], [PostalCode], [Elevation], [SummerAmbientTemperature], [WinterAmbientTemperature], [AverageTemperature], [SummerRelativeHumidity], [WinterRelativeHumidity], [AverageHumidity], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
    SELECT '0258F74D-F13F-5FC0-8AD6-EE632964E7C3', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'Houston', [Id], N'77001', 50, 94, 52, 70, 75, 70, 73, 1, 0, SYSUTCDATETIME(), SYSUTCDATETIME() FROM dbo.[Location] WHERE [Name] = N'Texas';
IF NOT EXISTS (SELECT 1 FROM dbo.[Site] WHERE [Id] = 'D628D403-B98A-5B1D-861C-EC96DD104B24')
    INSERT INTO dbo.[Site] ([Id], [UserProfileId], [City], [LocationId], [PostalCode], [Elevation], [SummerAmbientTemperature], [WinterAmbientTemperature], [AverageTemperature], [SummerRelativeHumidity], [WinterRelativeHumidity], [AverageHumidity], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
    SELECT 'D628D403-B98A-5B1D-861C-EC96DD104B24', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'Detroit', [Id], N'48201', 600, 83, 22, 49, 70, 75, 72, 1, 0, SYSUTCDATETIME(), SYSUTCDATETIME() FROM dbo.[Location] WHERE [Name] = N'Michigan';
-- The site-condition lookups the storage and ambient calculators read, by the curve fits of
-- AmbientPressureCalculator: the saturated vapour pressure (psi) at each whole degree Fahrenheit from -94 to
-- 212, and the atmospheric pressure (psi) at each whole foot of elevation from 0 to 15000.
IF NOT EXISTS (SELECT 1 FROM dbo.[LookupVaporPressure])
    INSERT INTO dbo.[LookupVaporPressure] ([Id], [Temperature], [Pressure])
    SELECT n + 1, n - 94, CAST(0.014503773773022 * CASE
            WHEN c <= 0 THEN 6.114742 * POWER(10e0, 9.778707 * c / (c + 273.1466))
            WHEN c < 50 THEN 6.116441 * POWER(10e0, 7.591386 * c / (c + 240.7263))
            ELSE 6.004918 * POWER(10e0, 7.337936 * c / (c + 229.3975)) END AS decimal(38, 18))
    FROM (SELECT TOP (307) ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) - 1 AS n FROM sys.all_columns) AS t
    CROSS APPLY (SELECT (n - 94 - 32) / 1.8e0 AS c) AS x;
IF NOT EXISTS (SELECT 1 FROM dbo.[LookupElevationPressure])
    INSERT INTO dbo.[LookupElevationPressure] ([Id], [Elevation], [Pressure])
    SELECT n + 1, n, CAST(101325 * EXP(-0.28404373326 * n * 0.3048 / 2395.81159137) / 6894.757 AS decimal(38, 18))
    FROM (SELECT TOP (15001) ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) - 1 AS n
          FROM sys.all_columns AS a CROSS JOIN sys.all_columns AS b) AS t;
