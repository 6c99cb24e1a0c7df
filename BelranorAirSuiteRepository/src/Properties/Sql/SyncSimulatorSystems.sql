CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorSystems]
    @simulatorId uniqueidentifier,
    @items dbo.[SimulatorSystemType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT x.[Id] FROM dbo.[SimulatorSystem] AS x WHERE x.[SimulatorSystemComparison_Id] = @simulatorId AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = x.[Id]));
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT x.[Id] FROM dbo.[SimulatorSystem] AS x WHERE x.[SimulatorSystemComparison_Id] = @simulatorId AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = x.[Id]));
    DELETE t FROM dbo.[SimulatorSystem] AS t
    WHERE t.[SimulatorSystemComparison_Id] = @simulatorId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[SimulatorSystem] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [Index] = s.[Index],
        [Name] = s.[Name],
        [Description] = s.[Description],
        [SystemVolume] = s.[SystemVolume],
        [SequencingMode] = s.[SequencingMode],
        [Color] = s.[Color],
        [IsBaseSystem] = s.[IsBaseSystem],
        [IsOn] = s.[IsOn],
        [IsLockedAuditSystem] = s.[IsLockedAuditSystem],
        [ShiftSetId] = s.[ShiftSetId],
        [DateCreated] = s.[DateCreated],
        [SimulatorSystemComparison_Id] = s.[SimulatorSystemComparison_Id]
    WHEN NOT MATCHED THEN INSERT ([Id], [Index], [Name], [Description], [SystemVolume], [SequencingMode], [Color], [IsBaseSystem], [IsOn], [IsLockedAuditSystem], [ShiftSetId], [DateCreated], [SimulatorSystemComparison_Id])
        VALUES (s.[Id], s.[Index], s.[Name], s.[Description], s.[SystemVolume], s.[SequencingMode], s.[Color], s.[IsBaseSystem], s.[IsOn], s.[IsLockedAuditSystem], s.[ShiftSetId], s.[DateCreated], s.[SimulatorSystemComparison_Id]);
END
