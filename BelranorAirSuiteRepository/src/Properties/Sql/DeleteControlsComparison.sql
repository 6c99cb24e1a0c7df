CREATE OR ALTER PROCEDURE dbo.[DeleteControlsComparison]
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[ControlComparisonOutputSummary] WHERE [SimulatorControlComparison_Id] = @id OR [SimulatorId] = @id;
    DELETE FROM dbo.[Simulator] WHERE [Id] = @id;
END
