CREATE OR ALTER PROCEDURE dbo.[SaveSystemShiftSet]
    @id uniqueidentifier,
    @isUsingAuditData bit,
    @flowUnitTypeId int
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SystemShiftSet] WHERE [Id] = @id)
        UPDATE dbo.[SystemShiftSet] SET
            [IsUsingAuditData] = @isUsingAuditData,
            [FlowUnitTypeId] = @flowUnitTypeId
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SystemShiftSet] ([Id], [IsUsingAuditData], [FlowUnitTypeId], [DateCreated])
        VALUES (@id, @isUsingAuditData, @flowUnitTypeId, SYSUTCDATETIME());
    SELECT @id;
END
