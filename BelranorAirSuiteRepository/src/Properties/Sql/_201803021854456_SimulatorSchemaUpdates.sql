-- Version step of the SimulatorSchemaUpdates migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.UserSettings', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserSettings', N'Id') IS NULL
    ALTER TABLE dbo.[UserSettings] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.UserUnitSettings', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.UserUnitSettings', N'Id') IS NULL
    ALTER TABLE dbo.[UserUnitSettings] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ControlComparisonOutputSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ControlComparisonOutputSummary', N'SimulatorId') IS NULL
    ALTER TABLE dbo.[ControlComparisonOutputSummary] ADD [SimulatorId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ControlComparisonOutputSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ControlComparisonOutputSummary', N'ProjectId') IS NULL
    ALTER TABLE dbo.[ControlComparisonOutputSummary] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.Simulator', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.Simulator', N'Id') IS NULL
    ALTER TABLE dbo.[Simulator] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SimulatorBasicComparison', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorBasicComparison', N'Id') IS NULL
    ALTER TABLE dbo.[SimulatorBasicComparison] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
