-- Version step 1.3.0, project sharing: the status rows that lock and share projects per user.
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'ProjectId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'UserId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [UserId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'StatusId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [StatusId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'StatusDate') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [StatusDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
