-- SaveAuditCompressors took over from the single-row procedure.
IF OBJECT_ID(N'dbo.SaveAuditCompressor', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditCompressor];
