-- Compressor points now live in AuditOutputCompressor.CompressorPoints and are computed again.
IF OBJECT_ID(N'dbo.AuditOutputCompressorPoint', N'U') IS NOT NULL
    DELETE FROM dbo.[AuditOutputCompressorPoint];
