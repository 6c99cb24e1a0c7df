-- Version step of the projectRepositoryRefactor migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.UserSettings', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserSettings', N'ViewAirPath') IS NULL
    ALTER TABLE dbo.[UserSettings] ADD [ViewAirPath] nvarchar(max) NULL;
