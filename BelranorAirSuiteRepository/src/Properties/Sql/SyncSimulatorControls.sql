CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorControls]
    @controlComparisonId uniqueidentifier,
    @items dbo.[SimulatorControlType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[SimulatorControl] AS t
    WHERE t.[SimulatorControlComparisonId] = @controlComparisonId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[SimulatorControl] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [ControlIndex] = s.[ControlIndex],
        [SimulatorControlComparisonId] = s.[SimulatorControlComparisonId],
        [CompressorId] = s.[CompressorId],
        [Color] = s.[Color],
        [ColorIndex] = s.[ColorIndex],
        [LineWidth] = s.[LineWidth],
        [Model] = s.[Model],
        [ControlType] = s.[ControlType],
        [CompressorType] = s.[CompressorType],
        [UnloadPowerPercent] = s.[UnloadPowerPercent],
        [BlowDownCycleTime] = s.[BlowDownCycleTime],
        [SystemVolume] = s.[SystemVolume],
        [DateCreated] = s.[DateCreated]
    WHEN NOT MATCHED THEN INSERT ([Id], [ControlIndex], [SimulatorControlComparisonId], [CompressorId], [Color], [ColorIndex], [LineWidth], [Model], [ControlType], [CompressorType], [UnloadPowerPercent], [BlowDownCycleTime], [SystemVolume], [DateCreated])
        VALUES (s.[Id], s.[ControlIndex], s.[SimulatorControlComparisonId], s.[CompressorId], s.[Color], s.[ColorIndex], s.[LineWidth], s.[Model], s.[ControlType], s.[CompressorType], s.[UnloadPowerPercent], s.[BlowDownCycleTime], s.[SystemVolume], s.[DateCreated]);
END
