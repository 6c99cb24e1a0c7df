-- The procedures that the 1.1.3.6 step creates again.
IF OBJECT_ID(N'dbo.SaveAuditSite', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditSite];
IF OBJECT_ID(N'dbo.SaveAuditUtility', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditUtility];
IF OBJECT_ID(N'dbo.SaveSimulatorControl', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorControl];
IF OBJECT_ID(N'dbo.SaveSimulatorControlComparison', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorControlComparison];
IF OBJECT_ID(N'dbo.SaveSimulatorBasicComparison', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorBasicComparison];
IF OBJECT_ID(N'dbo.SaveSimulatorBasicComparisonCompressor', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorBasicComparisonCompressor];
IF OBJECT_ID(N'dbo.SaveSystemSite', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSystemSite];
IF OBJECT_ID(N'dbo.SaveSystemUtility', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSystemUtility];
IF OBJECT_ID(N'dbo.SaveSystemShiftSet', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSystemShiftSet];
IF OBJECT_ID(N'dbo.SaveSystemShift', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSystemShift];
IF OBJECT_ID(N'dbo.SaveSimulatorSystemComparison', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorSystemComparison];
IF OBJECT_ID(N'dbo.SaveSimulatorSystem', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorSystem];
IF OBJECT_ID(N'dbo.SaveSystemCompressorSpecs', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSystemCompressorSpecs];
IF OBJECT_ID(N'dbo.SaveBasicCompressorSpecs', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveBasicCompressorSpecs];
IF OBJECT_ID(N'dbo.SaveAuditShift', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditShift];
IF OBJECT_ID(N'dbo.SaveAuditShiftSet', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditShiftSet];
IF OBJECT_ID(N'dbo.SaveAuditDataFile', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditDataFile];
IF OBJECT_ID(N'dbo.SaveAuditDataFileChannelHeader', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditDataFileChannelHeader];
IF OBJECT_ID(N'dbo.DeleteCustomer', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[DeleteCustomer];
IF OBJECT_ID(N'dbo.SaveSite', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSite];
IF OBJECT_ID(N'dbo.AddUserActivity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[AddUserActivity];
IF OBJECT_ID(N'dbo.SaveAuditOutputSystemData', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditOutputSystemData];
