CREATE OR ALTER PROCEDURE dbo.[SyncAudit]
    @id uniqueidentifier,
    @ShiftSetId uniqueidentifier,
    @IsSufficientAuditData bit,
    @AnnualHours decimal(38, 18),
    @IsAuditValidForReporting bit,
    @dateCreated datetime2,
    @dateModified datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[AirAudit] WHERE [Id] = @id)
        UPDATE dbo.[AirAudit] SET
            [ShiftSetId] = @ShiftSetId,
            [IsSufficientAuditData] = @IsSufficientAuditData,
            [AnnualHours] = @AnnualHours,
            [IsAuditValidForReporting] = @IsAuditValidForReporting,
            [DateCreated] = @dateCreated,
            [DateModified] = @dateModified
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[AirAudit] ([Id], [ShiftSetId], [IsSufficientAuditData], [AnnualHours], [IsAuditValidForReporting], [DateCreated], [DateModified])
        VALUES (@id, @ShiftSetId, @IsSufficientAuditData, @AnnualHours, @IsAuditValidForReporting, @dateCreated, @dateModified);
END
