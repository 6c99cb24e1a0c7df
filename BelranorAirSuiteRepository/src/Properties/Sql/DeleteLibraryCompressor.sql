CREATE OR ALTER PROCEDURE dbo.[DeleteLibraryCompressor]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [Compressor_Id] = @id;
    DELETE FROM dbo.[CompressorMeasurement] WHERE [CompressorId] = @id;
    DELETE FROM dbo.[Compressor] WHERE [Id] = @id;
END
