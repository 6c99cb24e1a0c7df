-- SaveSimulatorBasicComparisonCompressor is created again right after this script.
IF OBJECT_ID(N'dbo.SaveSimulatorBasicComparisonCompressor', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveSimulatorBasicComparisonCompressor];
