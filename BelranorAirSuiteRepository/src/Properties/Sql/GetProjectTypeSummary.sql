CREATE OR ALTER PROCEDURE dbo.[GetProjectTypeSummary]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT
        (SELECT COUNT(*) FROM dbo.[AirAudit] WHERE [Id] = @projectId) AS [AuditCount],
        (SELECT COUNT(*) FROM dbo.[Simulator] WHERE [ProjectId] = @projectId AND [SimulatorTypeId] = 1) AS [ControlComparisonCount],
        (SELECT COUNT(*) FROM dbo.[Simulator] WHERE [ProjectId] = @projectId AND [SimulatorTypeId] = 2) AS [BasicComparisonCount],
        (SELECT COUNT(*) FROM dbo.[Simulator] WHERE [ProjectId] = @projectId AND [SimulatorTypeId] = 3) AS [SystemComparisonCount],
        (SELECT COUNT(*) FROM dbo.[Calculator] WHERE [ProjectId] = @projectId) AS [CalculatorCount];
END
