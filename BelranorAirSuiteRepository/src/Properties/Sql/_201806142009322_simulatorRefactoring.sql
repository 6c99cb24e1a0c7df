-- Version step of the simulatorRefactoring migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.SimulatorCagiCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorCagiCompressor', N'CompressorIndex') IS NULL
    ALTER TABLE dbo.[SimulatorCagiCompressor] ADD [CompressorIndex] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorControl', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorControl', N'ControlIndex') IS NULL
    ALTER TABLE dbo.[SimulatorControl] ADD [ControlIndex] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AirSuiteVersion', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AirSuiteVersion', N'Id') IS NULL
    ALTER TABLE dbo.[AirSuiteVersion] ADD [Id] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AirSuiteVersion', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AirSuiteVersion', N'VersionNumber') IS NULL
    ALTER TABLE dbo.[AirSuiteVersion] ADD [VersionNumber] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.AirSuiteVersion', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AirSuiteVersion', N'ReleaseDate') IS NULL
    ALTER TABLE dbo.[AirSuiteVersion] ADD [ReleaseDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.AirSuiteVersion', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AirSuiteVersion', N'EndDate') IS NULL
    ALTER TABLE dbo.[AirSuiteVersion] ADD [EndDate] datetime2(7) NOT NULL DEFAULT '1753-01-01';
