-- Version step 1.0.7.9: the tables whose rows carry DateModified, which the sync compares.
IF OBJECT_ID(N'dbo.AirAudit', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AirAudit', N'DateModified') IS NULL
    ALTER TABLE dbo.[AirAudit] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.Compressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Compressor', N'DateModified') IS NULL
    ALTER TABLE dbo.[Compressor] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.Customer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Customer', N'DateModified') IS NULL
    ALTER TABLE dbo.[Customer] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.Project', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Project', N'DateModified') IS NULL
    ALTER TABLE dbo.[Project] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.ProjectHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectHeader', N'DateModified') IS NULL
    ALTER TABLE dbo.[ProjectHeader] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.Simulator', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Simulator', N'DateModified') IS NULL
    ALTER TABLE dbo.[Simulator] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.Site', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Site', N'DateModified') IS NULL
    ALTER TABLE dbo.[Site] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.UserProfile', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserProfile', N'DateModified') IS NULL
    ALTER TABLE dbo.[UserProfile] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.Utility', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Utility', N'DateModified') IS NULL
    ALTER TABLE dbo.[Utility] ADD [DateModified] datetime2(7) NOT NULL DEFAULT '1753-01-01';
