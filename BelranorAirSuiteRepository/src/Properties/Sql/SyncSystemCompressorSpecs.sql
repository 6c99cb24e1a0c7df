CREATE OR ALTER PROCEDURE dbo.[SyncSystemCompressorSpecs]
    @SystemId uniqueidentifier,
    @items dbo.[CompressorSpecsType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[CompressorSpecs] AS t
    WHERE t.[SystemCompressor_SimulatorSystemId] = @SystemId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[CompressorSpecs] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [DateCreated] = s.[DateCreated],
        [RatedPackage] = s.[RatedPackage],
        [RatedFullLoadAirendPower] = s.[RatedFullLoadAirendPower],
        [MainMotorEfficiency] = s.[MainMotorEfficiency],
        [AuxPower] = s.[AuxPower],
        [FanMotorEfficiency] = s.[FanMotorEfficiency],
        [RatedUnloadPower] = s.[RatedUnloadPower],
        [RatedUnloadPercent] = s.[RatedUnloadPercent],
        [RatedFullLoadPressure] = s.[RatedFullLoadPressure],
        [RatedFullLoadCapacity] = s.[RatedFullLoadCapacity],
        [BlowDownTime] = s.[BlowDownTime],
        [MechanicalDelay] = s.[MechanicalDelay],
        [StartsPerHour] = s.[StartsPerHour],
        [CycleTimeRequired] = s.[CycleTimeRequired],
        [PowerAt25Capacity] = s.[PowerAt25Capacity],
        [PowerAt50Capacity] = s.[PowerAt50Capacity],
        [PowerAt75Capacity] = s.[PowerAt75Capacity],
        [LoadedPercent] = s.[LoadedPercent],
        [IsKnownRatedPackage] = s.[IsKnownRatedPackage],
        [AuditCompressor_Id] = s.[AuditCompressor_Id],
        [AuditCompressor_AirAuditId] = s.[AuditCompressor_AirAuditId],
        [SimulatorCagiCompressor_Id] = s.[SimulatorCagiCompressor_Id],
        [SystemCompressor_Id] = s.[SystemCompressor_Id],
        [SystemCompressor_SimulatorSystemId] = s.[SystemCompressor_SimulatorSystemId],
        [Compressor_Id] = s.[Compressor_Id]
    WHEN NOT MATCHED THEN INSERT ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [AuditCompressor_Id], [AuditCompressor_AirAuditId], [SimulatorCagiCompressor_Id], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [Compressor_Id])
        VALUES (s.[Id], s.[DateCreated], s.[RatedPackage], s.[RatedFullLoadAirendPower], s.[MainMotorEfficiency], s.[AuxPower], s.[FanMotorEfficiency], s.[RatedUnloadPower], s.[RatedUnloadPercent], s.[RatedFullLoadPressure], s.[RatedFullLoadCapacity], s.[BlowDownTime], s.[MechanicalDelay], s.[StartsPerHour], s.[CycleTimeRequired], s.[PowerAt25Capacity], s.[PowerAt50Capacity], s.[PowerAt75Capacity], s.[LoadedPercent], s.[IsKnownRatedPackage], s.[AuditCompressor_Id], s.[AuditCompressor_AirAuditId], s.[SimulatorCagiCompressor_Id], s.[SystemCompressor_Id], s.[SystemCompressor_SimulatorSystemId], s.[Compressor_Id]);
END
