-- The procedures that the 1.3.0 step creates again.
IF OBJECT_ID(N'dbo.SyncAuditShifts', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncAuditShifts];
IF OBJECT_ID(N'dbo.SyncAuditSite', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncAuditSite];
IF OBJECT_ID(N'dbo.SyncAuditUtility', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncAuditUtility];
IF OBJECT_ID(N'dbo.SyncDataFileChannelHeaders', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncDataFileChannelHeaders];
IF OBJECT_ID(N'dbo.SyncAuditDataFiles', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncAuditDataFiles];
IF OBJECT_ID(N'dbo.SyncAuditShiftSet', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncAuditShiftSet];
IF OBJECT_ID(N'dbo.DeleteSystemComparisonOutput', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[DeleteSystemComparisonOutput];
IF OBJECT_ID(N'dbo.SaveAuditCompressorMeasurements', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditCompressorMeasurements];
IF OBJECT_ID(N'dbo.SyncAuditCompressorMeasurements', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncAuditCompressorMeasurements];
IF OBJECT_ID(N'dbo.SaveProjectUserStatus', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveProjectUserStatus];
IF OBJECT_ID(N'dbo.SyncCustomer', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncCustomer];
IF OBJECT_ID(N'dbo.SyncSimulatorBasicComparison', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncSimulatorBasicComparison];
IF OBJECT_ID(N'dbo.SyncSimulatorCagiCompressors', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncSimulatorCagiCompressors];
IF OBJECT_ID(N'dbo.SyncBasicComparisonCompressorSpecs', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncBasicComparisonCompressorSpecs];
IF OBJECT_ID(N'dbo.SyncSimulatorControlComparison', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncSimulatorControlComparison];
IF OBJECT_ID(N'dbo.SyncSimulatorControls', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncSimulatorControls];
IF OBJECT_ID(N'dbo.SyncSystemCompressors', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncSystemCompressors];
IF OBJECT_ID(N'dbo.SaveSystemCompressor', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSystemCompressor];
IF OBJECT_ID(N'dbo.SyncCompressorMeasurements', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncCompressorMeasurements];
IF OBJECT_ID(N'dbo.SyncSystemCompressorMeasurements', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncSystemCompressorMeasurements];
IF OBJECT_ID(N'dbo.SyncBasicComparisonCompressorMeasurements', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncBasicComparisonCompressorMeasurements];
IF OBJECT_ID(N'dbo.DeleteProjectUserStatus', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[DeleteProjectUserStatus];
IF OBJECT_ID(N'dbo.SaveBasicSimulatorCompressorMeasurement', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveBasicSimulatorCompressorMeasurement];
IF OBJECT_ID(N'dbo.SaveSystemSimulatorCompressorMeasurement', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSystemSimulatorCompressorMeasurement];
IF OBJECT_ID(N'dbo.SyncUserProfile', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncUserProfile];
IF OBJECT_ID(N'dbo.SaveUserUnitSettings', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveUserUnitSettings];
IF OBJECT_ID(N'dbo.SaveDefaultSettings', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveDefaultSettings];
IF OBJECT_ID(N'dbo.SaveAuditDataFileChannelHeader', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditDataFileChannelHeader];
IF OBJECT_ID(N'dbo.SaveViewAirPath', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveViewAirPath];
