-- Version step of the IgnoredFiles migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.SimulatorCompressorMeasurement', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorCompressorMeasurement', N'CompressorId') IS NULL
    ALTER TABLE dbo.[SimulatorCompressorMeasurement] ADD [CompressorId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
