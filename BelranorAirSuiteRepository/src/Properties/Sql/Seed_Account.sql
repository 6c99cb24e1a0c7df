-- The account that owns the library rows the program ships with (BelranorAdded = 1).
IF NOT EXISTS (SELECT 1 FROM dbo.[UserProfile] WHERE [Id] = '7176EA37-1B16-E811-9E1B-5CF37088D7FB')
    INSERT INTO dbo.[UserProfile] ([Id], [ObjectId], [Email], [CompanyName], [FirstName], [LastName], [City], [Location], [RegionId], [IsAuthorized], [IsAccountDisabled], [DateModified], [DateCreated])
    VALUES ('7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'', N'library@airsuite.example', N'AirSuite Library', N'AirSuite', N'Library', N'Cleveland', N'Ohio', 1, 1, 0, SYSUTCDATETIME(), SYSUTCDATETIME());
