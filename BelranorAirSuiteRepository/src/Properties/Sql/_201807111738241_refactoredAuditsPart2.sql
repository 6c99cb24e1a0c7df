-- Version step of the refactoredAudits (second half) migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'Units') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [Units] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'ChannelName') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [ChannelName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'DateCreated') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'AuditDataFile_Id') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [AuditDataFile_Id] uniqueidentifier NULL;
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'AuditDataFile_AirAuditId') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [AuditDataFile_AirAuditId] uniqueidentifier NULL;
IF OBJECT_ID(N'dbo.AuditDataFileChannel', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditDataFileChannel', N'Id') IS NULL
    ALTER TABLE dbo.[AuditDataFileChannel] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditDataFileChannel', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditDataFileChannel', N'ChannelData') IS NULL
    ALTER TABLE dbo.[AuditDataFileChannel] ADD [ChannelData] varbinary(max) NULL;
IF OBJECT_ID(N'dbo.AuditDataFileChannel', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditDataFileChannel', N'DateCreated') IS NULL
    ALTER TABLE dbo.[AuditDataFileChannel] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
