CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorControlComparison]
    @Id uniqueidentifier,
    @NominalHp decimal(38, 18),
    @RatedFlow decimal(38, 18),
    @RatedPressure decimal(38, 18),
    @LoadPressure decimal(38, 18),
    @UnloadPressure decimal(38, 18),
    @DateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorControlComparison] WHERE [Id] = @Id)
        UPDATE dbo.[SimulatorControlComparison] SET
            [NominalHp] = @NominalHp,
            [RatedFlow] = @RatedFlow,
            [RatedPressure] = @RatedPressure,
            [LoadPressure] = @LoadPressure,
            [UnloadPressure] = @UnloadPressure,
            [DateCreated] = @DateCreated
        WHERE [Id] = @Id;
    ELSE
        INSERT INTO dbo.[SimulatorControlComparison] ([Id], [NominalHp], [RatedFlow], [RatedPressure], [LoadPressure], [UnloadPressure], [DateCreated])
        VALUES (@Id, @NominalHp, @RatedFlow, @RatedPressure, @LoadPressure, @UnloadPressure, @DateCreated);
END
