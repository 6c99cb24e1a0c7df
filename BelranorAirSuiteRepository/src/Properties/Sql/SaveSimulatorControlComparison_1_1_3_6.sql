CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorControlComparison]
    @id uniqueidentifier,
    @NominalHp decimal(38, 18),
    @RatedFlow decimal(38, 18),
    @RatedPressure decimal(38, 18),
    @LoadPressure decimal(38, 18),
    @UnloadPressure decimal(38, 18)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorControlComparison] WHERE [Id] = @id)
        UPDATE dbo.[SimulatorControlComparison] SET
            [NominalHp] = @NominalHp,
            [RatedFlow] = @RatedFlow,
            [RatedPressure] = @RatedPressure,
            [LoadPressure] = @LoadPressure,
            [UnloadPressure] = @UnloadPressure
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SimulatorControlComparison] ([Id], [NominalHp], [RatedFlow], [RatedPressure], [LoadPressure], [UnloadPressure], [DateCreated])
        VALUES (@id, @NominalHp, @RatedFlow, @RatedPressure, @LoadPressure, @UnloadPressure, SYSUTCDATETIME());
    SELECT @id;
END
