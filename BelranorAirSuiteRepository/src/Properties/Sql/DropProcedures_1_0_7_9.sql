-- The procedures that the 1.0.7.9 step creates again.
IF OBJECT_ID(N'dbo.SaveAudit', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAudit];
IF OBJECT_ID(N'dbo.SaveAuditDataFileChannel', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditDataFileChannel];
IF OBJECT_ID(N'dbo.SaveCustomer', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveCustomer];
IF OBJECT_ID(N'dbo.SaveSimulator', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulator];
