-- Version step of the refactoredAudits (first half) migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.AuditCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressor', N'PowerChannelId') IS NULL
    ALTER TABLE dbo.[AuditCompressor] ADD [PowerChannelId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressor', N'PressureChannelId') IS NULL
    ALTER TABLE dbo.[AuditCompressor] ADD [PressureChannelId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'Id') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'DataFileChannelId') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [DataFileChannelId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'FileName') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [FileName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'ChannelNumber') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [ChannelNumber] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.DataFileChannelHeader', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.DataFileChannelHeader', N'UnitKey') IS NULL
    ALTER TABLE dbo.[DataFileChannelHeader] ADD [UnitKey] nvarchar(max) NULL;
