CREATE OR ALTER PROCEDURE dbo.[SaveBasicSimulatorCompressorMeasurement]
    @id uniqueidentifier,
    @index int,
    @Name nvarchar(max),
    @PowerMeasurement decimal(38, 18),
    @FlowMeasurement decimal(38, 18),
    @PressureMeasurement decimal(38, 18),
    @IsDefaultMeasurement bit,
    @CompressorId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorCompressorMeasurement] WHERE [Id] = @id)
        UPDATE dbo.[SimulatorCompressorMeasurement] SET
            [Index] = @index,
            [Name] = @Name,
            [PowerMeasurement] = @PowerMeasurement,
            [FlowMeasurement] = @FlowMeasurement,
            [PressureMeasurement] = @PressureMeasurement,
            [IsDefaultMeasurement] = @IsDefaultMeasurement,
            [CompressorId] = @CompressorId,
            [SimulatorCagiCompressor_Id] = @CompressorId
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SimulatorCompressorMeasurement] ([Id], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [CompressorId], [SimulatorCagiCompressor_Id])
        VALUES (@id, @index, @Name, @PowerMeasurement, @FlowMeasurement, @PressureMeasurement, @IsDefaultMeasurement, @CompressorId, @CompressorId);
    SELECT @id;
END
