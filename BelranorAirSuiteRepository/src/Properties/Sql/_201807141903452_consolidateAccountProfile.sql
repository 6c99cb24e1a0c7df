-- Version step of the consolidateAccountProfile (second half) migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.Site', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Site', N'UserProfileId') IS NULL
    ALTER TABLE dbo.[Site] ADD [UserProfileId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.Location', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Location', N'RegionId') IS NULL
    ALTER TABLE dbo.[Location] ADD [RegionId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.Region', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Region', N'Id') IS NULL
    ALTER TABLE dbo.[Region] ADD [Id] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.UserSettings', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserSettings', N'RegionId') IS NULL
    ALTER TABLE dbo.[UserSettings] ADD [RegionId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AirSuiteVersion', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AirSuiteVersion', N'EndDate') IS NULL
    ALTER TABLE dbo.[AirSuiteVersion] ADD [EndDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
