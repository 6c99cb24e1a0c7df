-- Procedures of earlier versions that nothing runs any more.
IF OBJECT_ID(N'dbo.SaveAuditCompressor', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditCompressor];
IF OBJECT_ID(N'dbo.SaveSimulatorSite', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorSite];
IF OBJECT_ID(N'dbo.SaveSimulatorUtility', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorUtility];
