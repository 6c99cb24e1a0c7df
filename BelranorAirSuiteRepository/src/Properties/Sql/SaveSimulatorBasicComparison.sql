CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorBasicComparison]
    @id uniqueidentifier,
    @systemVolume decimal(38, 18),
    @loadPressure decimal(38, 18),
    @unloadPressure decimal(38, 18),
    @averageFlow decimal(38, 18),
    @includeAnnualCost bit,
    @powerCost decimal(38, 18),
    @annualOperatingHours decimal(38, 18)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorBasicComparison] WHERE [Id] = @id)
        UPDATE dbo.[SimulatorBasicComparison] SET
            [SystemVolume] = @systemVolume,
            [LoadPressure] = @loadPressure,
            [UnloadPressure] = @unloadPressure,
            [AverageFlow] = @averageFlow,
            [IncludeAnnualCost] = @includeAnnualCost,
            [PowerCost] = @powerCost,
            [AnnualOperatingHours] = @annualOperatingHours
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SimulatorBasicComparison] ([Id], [SystemVolume], [LoadPressure], [UnloadPressure], [AverageFlow], [IncludeAnnualCost], [PowerCost], [AnnualOperatingHours], [DateCreated])
        VALUES (@id, @systemVolume, @loadPressure, @unloadPressure, @averageFlow, @includeAnnualCost, @powerCost, @annualOperatingHours, SYSUTCDATETIME());
    SELECT @id;
END
