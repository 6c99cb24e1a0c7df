CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorSystemComparison]
    @id uniqueidentifier,
    @lifeCycleYears decimal(38, 18)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorSystemComparison] WHERE [Id] = @id)
        UPDATE dbo.[SimulatorSystemComparison] SET
            [LifeCycleYears] = @lifeCycleYears
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SimulatorSystemComparison] ([Id], [LifeCycleYears], [DateCreated])
        VALUES (@id, @lifeCycleYears, SYSUTCDATETIME());
    SELECT @id;
END
