-- Version step of the _20180207userProfileFixPart1 migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.UserSettings', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserSettings', N'Id') IS NULL
    ALTER TABLE dbo.[UserSettings] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.UserUnitSettings', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserUnitSettings', N'Id') IS NULL
    ALTER TABLE dbo.[UserUnitSettings] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
