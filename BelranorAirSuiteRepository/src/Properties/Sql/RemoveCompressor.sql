-- DeleteLibraryCompressor took over from this procedure.
IF OBJECT_ID(N'dbo.RemoveCompressor', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[RemoveCompressor];
