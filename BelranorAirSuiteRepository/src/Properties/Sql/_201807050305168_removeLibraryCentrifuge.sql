-- Version step of removeLibraryCentrifuge: the centrifuge tables no longer hang on dbo.Compressor, so its rows delete without them.
DECLARE @sql nvarchar(max) = N'';
SELECT @sql += N'ALTER TABLE dbo.' + QUOTENAME(OBJECT_NAME(parent_object_id)) + N' DROP CONSTRAINT ' + QUOTENAME(name) + N';'
FROM sys.foreign_keys
WHERE parent_object_id IN (OBJECT_ID(N'dbo.CompressorCentrifugeMeasurement'), OBJECT_ID(N'dbo.CompressorCentrifugeSpecs'), OBJECT_ID(N'dbo.CompressorMemo')) AND referenced_object_id = OBJECT_ID(N'dbo.Compressor');
EXEC sp_executesql @sql;
