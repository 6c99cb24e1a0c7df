CREATE OR ALTER PROCEDURE dbo.[DeleteSystemComparisonOutput]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[SystemComparisonOutputSystem] WHERE [ProjectId] = @projectId;
    DELETE FROM dbo.[SystemRangePerformancePoint] WHERE [ProjectId] = @projectId;
    DELETE FROM dbo.[SystemShiftSummary] WHERE [ProjectId] = @projectId;
END
