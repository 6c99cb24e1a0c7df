-- Version step of the fullAuditData migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'AnnualHours') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [AnnualHours] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'PeakDemand') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [PeakDemand] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'PercentRunTime') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [PercentRunTime] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'Id') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'ProjectId') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'CompressorId') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [CompressorId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'ShiftIndex') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [ShiftIndex] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'CompressorIndex') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [CompressorIndex] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'ShiftName') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [ShiftName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'AnnualHours') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [AnnualHours] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'Cost') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [Cost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'PercentCapacity') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [PercentCapacity] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'PercentRunTime') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [PercentRunTime] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditCompressorShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorShift', N'DateCreated') IS NULL
    ALTER TABLE dbo.[AuditCompressorShift] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.AuditOutputCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditOutputCompressor', N'ProjectId') IS NULL
    ALTER TABLE dbo.[AuditOutputCompressor] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditOutputCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditOutputCompressor', N'CompressorId') IS NULL
    ALTER TABLE dbo.[AuditOutputCompressor] ADD [CompressorId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditOutputCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditOutputCompressor', N'CompressorPoints') IS NULL
    ALTER TABLE dbo.[AuditOutputCompressor] ADD [CompressorPoints] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'ProjectId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'UserId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [UserId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'StatusId') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [StatusId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.ProjectUserStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectUserStatus', N'StatusDate') IS NULL
    ALTER TABLE dbo.[ProjectUserStatus] ADD [StatusDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.ProjectStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectStatus', N'Id') IS NULL
    ALTER TABLE dbo.[ProjectStatus] ADD [Id] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.ProjectStatus', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectStatus', N'StatusName') IS NULL
    ALTER TABLE dbo.[ProjectStatus] ADD [StatusName] nvarchar(max) NULL;
