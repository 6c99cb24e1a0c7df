CREATE OR ALTER PROCEDURE dbo.[SyncSystemShiftSet]
    @id uniqueidentifier,
    @IsUsingAuditData bit,
    @FlowUnitTypeId int,
    @dateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[SystemShiftSet] WHERE [Id] = @id)
        UPDATE dbo.[SystemShiftSet] SET
            [IsUsingAuditData] = @IsUsingAuditData,
            [FlowUnitTypeId] = @FlowUnitTypeId,
            [DateCreated] = @dateCreated
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SystemShiftSet] ([Id], [IsUsingAuditData], [FlowUnitTypeId], [DateCreated])
        VALUES (@id, @IsUsingAuditData, @FlowUnitTypeId, @dateCreated);
END
