CREATE OR ALTER PROCEDURE dbo.[DeleteBasicCompressor]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [SimulatorCagiCompressor_Id] IN (@id);
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (@id);
    DELETE FROM dbo.[SimulatorCagiCompressor] WHERE [Id] = @id;
END
