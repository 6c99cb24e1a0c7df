-- Regions have fixed ids; the sign-up path looks up "North America".
IF NOT EXISTS (SELECT 1 FROM dbo.[Region] WHERE [Id] = 1)
    INSERT INTO dbo.[Region] ([Id], [Name]) VALUES (1, N'North America');
IF NOT EXISTS (SELECT 1 FROM dbo.[Region] WHERE [Id] = 2)
    INSERT INTO dbo.[Region] ([Id], [Name]) VALUES (2, N'South America');
IF NOT EXISTS (SELECT 1 FROM dbo.[Region] WHERE [Id] = 3)
    INSERT INTO dbo.[Region] ([Id], [Name]) VALUES (3, N'Europe');
IF NOT EXISTS (SELECT 1 FROM dbo.[Region] WHERE [Id] = 4)
    INSERT INTO dbo.[Region] ([Id], [Name]) VALUES (4, N'Asia');
IF NOT EXISTS (SELECT 1 FROM dbo.[Region] WHERE [Id] = 5)
    INSERT INTO dbo.[Region] ([Id], [Name]) VALUES (5, N'Africa');
IF NOT EXISTS (SELECT 1 FROM dbo.[Region] WHERE [Id] = 6)
    INSERT INTO dbo.[Region] ([Id], [Name]) VALUES (6, N'Oceania');
