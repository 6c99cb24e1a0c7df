-- SaveAuditDataFile is created again right after this script.
IF OBJECT_ID(N'dbo.SaveAuditDataFile', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditDataFile];
