CREATE OR ALTER PROCEDURE dbo.[SaveAudit]
    @id uniqueidentifier,
    @ShiftSetId uniqueidentifier,
    @IsSufficientAuditData bit,
    @AnnualHours decimal(38, 18),
    @IsAuditValidForReporting bit
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[AirAudit] WHERE [Id] = @id)
        UPDATE dbo.[AirAudit] SET
            [ShiftSetId] = @ShiftSetId,
            [IsSufficientAuditData] = @IsSufficientAuditData,
            [AnnualHours] = @AnnualHours,
            [IsAuditValidForReporting] = @IsAuditValidForReporting,
            [DateModified] = SYSUTCDATETIME()
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[AirAudit] ([Id], [ShiftSetId], [IsSufficientAuditData], [AnnualHours], [IsAuditValidForReporting], [DateModified], [DateCreated])
        VALUES (@id, @ShiftSetId, @IsSufficientAuditData, @AnnualHours, @IsAuditValidForReporting, SYSUTCDATETIME(), SYSUTCDATETIME());
    SELECT @id;
END
