CREATE OR ALTER PROCEDURE dbo.[SaveSystemCompressorSpecs]
    @id uniqueidentifier,
    @RatedPackage decimal(38, 18),
    @RatedFullLoadAirendPower decimal(38, 18),
    @MainMotorEfficiency decimal(38, 18),
    @AuxPower decimal(38, 18),
    @FanMotorEfficiency decimal(38, 18),
    @RatedUnloadPower decimal(38, 18),
    @RatedUnloadPercent decimal(38, 18),
    @RatedFullLoadPressure decimal(38, 18),
    @RatedFullLoadCapacity decimal(38, 18),
    @BlowDownTime decimal(38, 18),
    @MechanicalDelay decimal(38, 18),
    @StartsPerHour int,
    @CycleTimeRequired decimal(38, 18),
    @PowerAt25Capacity decimal(38, 18),
    @PowerAt50Capacity decimal(38, 18),
    @PowerAt75Capacity decimal(38, 18),
    @LoadedPercent decimal(38, 18),
    @IsKnownRatedPackage bit,
    @SystemCompressor_Id uniqueidentifier,
    @SystemCompressor_SimulatorSystemId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[CompressorSpecs] WHERE [Id] = @id)
        UPDATE dbo.[CompressorSpecs] SET
            [RatedPackage] = @RatedPackage,
            [RatedFullLoadAirendPower] = @RatedFullLoadAirendPower,
            [MainMotorEfficiency] = @MainMotorEfficiency,
            [AuxPower] = @AuxPower,
            [FanMotorEfficiency] = @FanMotorEfficiency,
            [RatedUnloadPower] = @RatedUnloadPower,
            [RatedUnloadPercent] = @RatedUnloadPercent,
            [RatedFullLoadPressure] = @RatedFullLoadPressure,
            [RatedFullLoadCapacity] = @RatedFullLoadCapacity,
            [BlowDownTime] = @BlowDownTime,
            [MechanicalDelay] = @MechanicalDelay,
            [StartsPerHour] = @StartsPerHour,
            [CycleTimeRequired] = @CycleTimeRequired,
            [PowerAt25Capacity] = @PowerAt25Capacity,
            [PowerAt50Capacity] = @PowerAt50Capacity,
            [PowerAt75Capacity] = @PowerAt75Capacity,
            [LoadedPercent] = @LoadedPercent,
            [IsKnownRatedPackage] = @IsKnownRatedPackage,
            [SystemCompressor_Id] = @SystemCompressor_Id,
            [SystemCompressor_SimulatorSystemId] = @SystemCompressor_SimulatorSystemId
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[CompressorSpecs] ([Id], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [DateCreated])
        VALUES (@id, @RatedPackage, @RatedFullLoadAirendPower, @MainMotorEfficiency, @AuxPower, @FanMotorEfficiency, @RatedUnloadPower, @RatedUnloadPercent, @RatedFullLoadPressure, @RatedFullLoadCapacity, @BlowDownTime, @MechanicalDelay, @StartsPerHour, @CycleTimeRequired, @PowerAt25Capacity, @PowerAt50Capacity, @PowerAt75Capacity, @LoadedPercent, @IsKnownRatedPackage, @SystemCompressor_Id, @SystemCompressor_SimulatorSystemId, SYSUTCDATETIME());
    SELECT @id;
END
