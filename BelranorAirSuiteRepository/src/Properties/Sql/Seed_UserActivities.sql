-- The activity types that the *UserActivity classes name by UserActivityTypeId (in the table the
-- userActivityAndSyncEntity migration made for them), and the entity types of UserEntitySyncState.
IF OBJECT_ID(N'dbo.UserActivityType', N'U') IS NOT NULL
BEGIN
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 1)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (1, N'Launch');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 2)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (2, N'Save Audit');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 3)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (3, N'Save Compressor');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 4)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (4, N'Add Calculator');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 5)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (5, N'Save Calculator Report');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 6)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (6, N'Add Simulator');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 7)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (7, N'Save Basic Comparison Report');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 8)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (8, N'Save Controls Comparison Report');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 9)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (9, N'Save System Comparison Report');
    IF NOT EXISTS (SELECT 1 FROM dbo.[UserActivityType] WHERE [Id] = 10)
        INSERT INTO dbo.[UserActivityType] ([Id], [Name]) VALUES (10, N'Save Report');
END
IF NOT EXISTS (SELECT 1 FROM dbo.[EntityType] WHERE [Id] = 1)
    INSERT INTO dbo.[EntityType] ([Id], [Description]) VALUES (1, N'Customer');
IF NOT EXISTS (SELECT 1 FROM dbo.[EntityType] WHERE [Id] = 2)
    INSERT INTO dbo.[EntityType] ([Id], [Description]) VALUES (2, N'Project');
IF NOT EXISTS (SELECT 1 FROM dbo.[EntityType] WHERE [Id] = 3)
    INSERT INTO dbo.[EntityType] ([Id], [Description]) VALUES (3, N'Compressor');
IF NOT EXISTS (SELECT 1 FROM dbo.[EntityType] WHERE [Id] = 4)
    INSERT INTO dbo.[EntityType] ([Id], [Description]) VALUES (4, N'Site');
IF NOT EXISTS (SELECT 1 FROM dbo.[EntityType] WHERE [Id] = 5)
    INSERT INTO dbo.[EntityType] ([Id], [Description]) VALUES (5, N'Utility');
IF NOT EXISTS (SELECT 1 FROM dbo.[EntityType] WHERE [Id] = 6)
    INSERT INTO dbo.[EntityType] ([Id], [Description]) VALUES (6, N'User Profile');
