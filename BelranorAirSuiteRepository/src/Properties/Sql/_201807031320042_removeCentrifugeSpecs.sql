-- Version step of removeCentrifugeSpecs: the centrifuge tables no longer hang on dbo.AuditCompressor, so its rows delete without them.
DECLARE @sql nvarchar(max) = N'';
SELECT @sql += N'ALTER TABLE dbo.' + QUOTENAME(OBJECT_NAME(parent_object_id)) + N' DROP CONSTRAINT ' + QUOTENAME(name) + N';'
FROM sys.foreign_keys
WHERE parent_object_id IN (OBJECT_ID(N'dbo.CompressorCentrifugeMeasurement'), OBJECT_ID(N'dbo.CompressorCentrifugeSpecs')) AND referenced_object_id = OBJECT_ID(N'dbo.AuditCompressor');
EXEC sp_executesql @sql;
