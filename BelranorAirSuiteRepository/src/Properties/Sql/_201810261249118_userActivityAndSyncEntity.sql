-- Version step of the userActivityAndSyncEntity migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.Location', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Location', N'Abbreviation') IS NULL
    ALTER TABLE dbo.[Location] ADD [Abbreviation] nvarchar(150) NULL;
IF OBJECT_ID(N'dbo.UserToken', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserToken', N'ObjectId') IS NULL
    ALTER TABLE dbo.[UserToken] ADD [ObjectId] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.EntityType', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.EntityType', N'Id') IS NULL
    ALTER TABLE dbo.[EntityType] ADD [Id] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.EntityType', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.EntityType', N'Description') IS NULL
    ALTER TABLE dbo.[EntityType] ADD [Description] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.UserActivity', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserActivity', N'Id') IS NULL
    ALTER TABLE dbo.[UserActivity] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.UserActivity', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserActivity', N'UserProfileId') IS NULL
    ALTER TABLE dbo.[UserActivity] ADD [UserProfileId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.UserActivity', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserActivity', N'UserActivityTypeId') IS NULL
    ALTER TABLE dbo.[UserActivity] ADD [UserActivityTypeId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.UserActivity', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserActivity', N'EntityId') IS NULL
    ALTER TABLE dbo.[UserActivity] ADD [EntityId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.UserActivity', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserActivity', N'IsOnline') IS NULL
    ALTER TABLE dbo.[UserActivity] ADD [IsOnline] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.UserActivity', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserActivity', N'DateCreated') IS NULL
    ALTER TABLE dbo.[UserActivity] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.UserEntitySyncState', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserEntitySyncState', N'UserProfileId') IS NULL
    ALTER TABLE dbo.[UserEntitySyncState] ADD [UserProfileId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.UserEntitySyncState', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserEntitySyncState', N'EntityTypeId') IS NULL
    ALTER TABLE dbo.[UserEntitySyncState] ADD [EntityTypeId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.UserEntitySyncState', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserEntitySyncState', N'EntityModifiedDate') IS NULL
    ALTER TABLE dbo.[UserEntitySyncState] ADD [EntityModifiedDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.UserEntitySyncState', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserEntitySyncState', N'SyncDate') IS NULL
    ALTER TABLE dbo.[UserEntitySyncState] ADD [SyncDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
