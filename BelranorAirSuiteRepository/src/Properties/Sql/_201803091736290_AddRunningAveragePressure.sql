-- Version step of AddRunningAveragePressure (a table outside the current model).
IF OBJECT_ID(N'dbo.AuditOutputSystemPoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditOutputSystemPoint', N'RunningAveragePressure') IS NULL
    ALTER TABLE dbo.[AuditOutputSystemPoint] ADD [RunningAveragePressure] decimal(38,18) NOT NULL DEFAULT -5000;
