CREATE OR ALTER PROCEDURE dbo.[SyncAuditShiftSet]
    @id uniqueidentifier,
    @IsShiftManualOverride bit,
    @dateCreated datetime2
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[ShiftSet] WHERE [Id] = @id)
        UPDATE dbo.[ShiftSet] SET
            [IsShiftManualOverride] = @IsShiftManualOverride,
            [DateCreated] = @dateCreated
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[ShiftSet] ([Id], [IsShiftManualOverride], [DateCreated])
        VALUES (@id, @IsShiftManualOverride, @dateCreated);
END
