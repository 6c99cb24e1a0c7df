-- Version step of the systemRangeReport migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'SystemIndex') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [SystemIndex] int NOT NULL DEFAULT 0;
