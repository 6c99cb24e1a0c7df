-- SyncCompressorSpecs_1_2_4_2 creates the procedure again right after this script.
IF OBJECT_ID(N'dbo.SyncCompressorSpecs', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SyncCompressorSpecs];
