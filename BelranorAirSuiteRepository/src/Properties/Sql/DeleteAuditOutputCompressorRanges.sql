-- Compressor ranges are computed again from the audit data.
IF OBJECT_ID(N'dbo.AuditOutputCompressorRange', N'U') IS NOT NULL
    DELETE FROM dbo.[AuditOutputCompressorRange];
