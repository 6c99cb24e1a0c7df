CREATE OR ALTER PROCEDURE dbo.[DeleteSystemCompressor]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_Id] = @id;
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_Id] = @id;
    DELETE FROM dbo.[SystemCompressor] WHERE [Id] = @id;
END
