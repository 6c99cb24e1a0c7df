-- Version step 1.1.9, shared projects: the status a user gives a project, and the copies made of shared projects.
IF OBJECT_ID(N'dbo.ProjectStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectStatus', N'Id') IS NULL
    ALTER TABLE dbo.[ProjectStatus] ADD [Id] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.ProjectStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectStatus', N'StatusName') IS NULL
    ALTER TABLE dbo.[ProjectStatus] ADD [StatusName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'ProjectId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'UserId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [UserId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'StatusId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [StatusId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'StatusDate') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [StatusDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SharedProjectMapping', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SharedProjectMapping', N'OriginalProjectId') IS NULL
    ALTER TABLE dbo.[SharedProjectMapping] ADD [OriginalProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SharedProjectMapping', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SharedProjectMapping', N'CopiedProjectId') IS NULL
    ALTER TABLE dbo.[SharedProjectMapping] ADD [CopiedProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
