CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorBasicComparison]
    @Id uniqueidentifier,
    @SystemVolume decimal(38, 18),
    @LoadPressure decimal(38, 18),
    @UnloadPressure decimal(38, 18),
    @AverageFlow decimal(38, 18),
    @IncludeAnnualCost bit,
    @PowerCost decimal(38, 18),
    @AnnualOperatingHours decimal(38, 18),
    @DateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorBasicComparison] WHERE [Id] = @Id)
        UPDATE dbo.[SimulatorBasicComparison] SET
            [SystemVolume] = @SystemVolume,
            [LoadPressure] = @LoadPressure,
            [UnloadPressure] = @UnloadPressure,
            [AverageFlow] = @AverageFlow,
            [IncludeAnnualCost] = @IncludeAnnualCost,
            [PowerCost] = @PowerCost,
            [AnnualOperatingHours] = @AnnualOperatingHours,
            [DateCreated] = @DateCreated
        WHERE [Id] = @Id;
    ELSE
        INSERT INTO dbo.[SimulatorBasicComparison] ([Id], [SystemVolume], [LoadPressure], [UnloadPressure], [AverageFlow], [IncludeAnnualCost], [PowerCost], [AnnualOperatingHours], [DateCreated])
        VALUES (@Id, @SystemVolume, @LoadPressure, @UnloadPressure, @AverageFlow, @IncludeAnnualCost, @PowerCost, @AnnualOperatingHours, @DateCreated);
END
