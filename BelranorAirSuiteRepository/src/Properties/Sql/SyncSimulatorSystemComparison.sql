CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorSystemComparison]
    @id uniqueidentifier,
    @lifeCycleYears decimal(38, 18),
    @dateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorSystemComparison] WHERE [Id] = @id)
        UPDATE dbo.[SimulatorSystemComparison] SET
            [LifeCycleYears] = @lifeCycleYears,
            [DateCreated] = @dateCreated
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SimulatorSystemComparison] ([Id], [LifeCycleYears], [DateCreated])
        VALUES (@id, @lifeCycleYears, @dateCreated);
    SELECT @id;
END
