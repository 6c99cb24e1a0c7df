CREATE OR ALTER PROCEDURE dbo.[SaveSystemSimulatorCompressorMeasurement]
    @id uniqueidentifier,
    @index int,
    @Name nvarchar(max),
    @PowerMeasurement decimal(38, 18),
    @FlowMeasurement decimal(38, 18),
    @PressureMeasurement decimal(38, 18),
    @IsDefaultMeasurement bit,
    @SystemCompressor_Id uniqueidentifier,
    @SystemCompressor_SimulatorSystemId uniqueidentifier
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
            [SystemCompressor_Id] = @SystemCompressor_Id,
            [SystemCompressor_SimulatorSystemId] = @SystemCompressor_SimulatorSystemId,
            [CompressorId] = @SystemCompressor_Id
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SimulatorCompressorMeasurement] ([Id], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [CompressorId])
        VALUES (@id, @index, @Name, @PowerMeasurement, @FlowMeasurement, @PressureMeasurement, @IsDefaultMeasurement, @SystemCompressor_Id, @SystemCompressor_SimulatorSystemId, @SystemCompressor_Id);
    SELECT @id;
END
