-- Version step of the consolidateAccountProfile (first half) migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.Compressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Compressor', N'UserProfileId') IS NULL
    ALTER TABLE dbo.[Compressor] ADD [UserProfileId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.Customer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Customer', N'UserProfileId') IS NULL
    ALTER TABLE dbo.[Customer] ADD [UserProfileId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.Utility', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Utility', N'UserProfileId') IS NULL
    ALTER TABLE dbo.[Utility] ADD [UserProfileId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.Project', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Project', N'UserProfileId') IS NULL
    ALTER TABLE dbo.[Project] ADD [UserProfileId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
