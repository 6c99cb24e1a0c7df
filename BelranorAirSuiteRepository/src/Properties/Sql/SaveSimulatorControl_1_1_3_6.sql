CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorControl]
    @id uniqueidentifier,
    @controlIndex int,
    @SimulatorControlComparisonId uniqueidentifier,
    @CompressorId uniqueidentifier,
    @Color nvarchar(max),
    @ColorIndex int,
    @LineWidth int,
    @Model nvarchar(max),
    @ControlType nvarchar(max),
    @CompressorType nvarchar(max),
    @UnloadPowerPercent decimal(38, 18),
    @BlowDownCycleTime decimal(38, 18),
    @SystemVolume decimal(38, 18)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorControl] WHERE [Id] = @id)
        UPDATE dbo.[SimulatorControl] SET
            [ControlIndex] = @controlIndex,
            [SimulatorControlComparisonId] = @SimulatorControlComparisonId,
            [CompressorId] = @CompressorId,
            [Color] = @Color,
            [ColorIndex] = @ColorIndex,
            [LineWidth] = @LineWidth,
            [Model] = @Model,
            [ControlType] = @ControlType,
            [CompressorType] = @CompressorType,
            [UnloadPowerPercent] = @UnloadPowerPercent,
            [BlowDownCycleTime] = @BlowDownCycleTime,
            [SystemVolume] = @SystemVolume
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SimulatorControl] ([Id], [ControlIndex], [SimulatorControlComparisonId], [CompressorId], [Color], [ColorIndex], [LineWidth], [Model], [ControlType], [CompressorType], [UnloadPowerPercent], [BlowDownCycleTime], [SystemVolume], [DateCreated])
        VALUES (@id, @controlIndex, @SimulatorControlComparisonId, @CompressorId, @Color, @ColorIndex, @LineWidth, @Model, @ControlType, @CompressorType, @UnloadPowerPercent, @BlowDownCycleTime, @SystemVolume, SYSUTCDATETIME());
    SELECT @id;
END
