-- Version step of the auditDataSmoothing migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.AirSuiteVersion', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AirSuiteVersion', N'EndDate') IS NULL
    ALTER TABLE dbo.[AirSuiteVersion] ADD [EndDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.AuditCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressor', N'Index') IS NULL
    ALTER TABLE dbo.[AuditCompressor] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorCagiCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorCagiCompressor', N'Index') IS NULL
    ALTER TABLE dbo.[SimulatorCagiCompressor] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.Compressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Compressor', N'Index') IS NULL
    ALTER TABLE dbo.[Compressor] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.Location', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Location', N'Abbreviation') IS NULL
    ALTER TABLE dbo.[Location] ADD [Abbreviation] nvarchar(150) NULL;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'Id') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'ProjectId') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'UnitsId') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [UnitsId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'Minimum') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [Minimum] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'Maximum') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [Maximum] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'CategoryLabel') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [CategoryLabel] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'ConciseCategoryLabel') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [ConciseCategoryLabel] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'Percent') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [Percent] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'Average') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [Average] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'Cumulative') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [Cumulative] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'HoursPerWeek') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [HoursPerWeek] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.HistogramBar', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.HistogramBar', N'DateCreated') IS NULL
    ALTER TABLE dbo.[HistogramBar] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
