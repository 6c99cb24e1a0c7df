-- Library utilities of the account, each linked to its location; Generic (0.10 base rate, no demand
-- rate, no location) is the default utility that the settings fall back to.
IF NOT EXISTS (SELECT 1 FROM dbo.[Utility] WHERE [Id] = 'B2A07247-61D2-599A-B81E-DEC3B7945080')
BEGIN
    INSERT INTO dbo.[Utility] ([Id], [UserProfileId], [Name], [City], [BaseRate], [DemandRate], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
    VALUES ('B2A07247-61D2-599A-B81E-DEC3B7945080', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'Demo Electric', N'', 0.08, 12, 1, 0, SYSUTCDATETIME(), SYSUTCDATETIME());
    INSERT INTO dbo.[UtilityLocation] ([Utility_Id], [Location_Id]) SELECT 'B2A07247-61D2-599A-B81E-DEC3B7945080', [Id] FROM dbo.[Location] WHERE [Name] = N'Ohio';
END
IF NOT EXISTS (SELECT 1 FROM dbo.[Utility] WHERE [Id] = '18787A40-B257-5AFA-89DD-6053A827EE32')
BEGIN
    INSERT INTO dbo.[Utility] ([Id], [UserProfileId], [Name], [City], [BaseRate], [DemandRate], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
    VALUES ('18787A40-B257-5AFA-89DD-6053A827EE32', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'Lakeside Power', N'', 0.09, 10, 1, 0, SYSUTCDATETIME(), SYSUTCDATETIME());
    INSERT INTO dbo.[UtilityLocation] ([Utility_Id], [Location_Id]) SELECT '18787A40-B257-5AFA-89DD-6053A827EE32', [Id] FROM dbo.[Location] WHERE [Name] = N'Michigan';
END
IF NOT EXISTS (SELECT 1 FROM dbo.[Utility] WHERE [Id] = 'C4AF3E7E-B4FA-54B6-A218-53CB93A2A86C')
BEGIN
    INSERT INTO dbo.[Utility] ([Id], [UserProfileId], [Name], [City], [BaseRate], [DemandRate], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
    VALUES ('C4AF3E7E-B4FA-54B6-A218-53CB93A2A86C', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'Gulf Coast Energy', N'', 0.07, 14, 1, 0, SYSUTCDATETIME(), SYSUTCDATETIME());
    INSERT INTO dbo.[UtilityLocation] ([Utility_Id], [Location_Id]) SELECT 'C4AF3E7E-B4FA-54B6-A218-53CB93A2A86C', [Id] FROM dbo.[Location] WHERE [Name] = N'Texas';
END
IF NOT EXISTS (SELECT 1 FROM dbo.[Utility] WHERE [Id] = '2DC5A2B6-3CD7-4AA5-9618-C339722E4C13')
    INSERT INTO dbo.[Utility] ([Id], [UserProfileId], [Name], [City], [BaseRate], [DemandRate], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
    VALUES ('2DC5A2B6-3CD7-4AA5-9618-C339722E4C13', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'Generic', N'', 0.10, 0, 1, 0, SYSUTCDATETIME(), SYSUTCDATETIME());
