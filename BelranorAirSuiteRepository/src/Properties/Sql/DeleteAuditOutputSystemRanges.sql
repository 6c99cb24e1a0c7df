-- System ranges are computed again from the audit data.
IF OBJECT_ID(N'dbo.AuditOutputSystemRange', N'U') IS NOT NULL
    DELETE FROM dbo.[AuditOutputSystemRange];
