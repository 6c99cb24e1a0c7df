CREATE OR ALTER PROCEDURE dbo.[SaveAuditShiftSet]
    @id uniqueidentifier,
    @IsShiftManualOverride bit
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[ShiftSet] WHERE [Id] = @id)
        UPDATE dbo.[ShiftSet] SET
            [IsShiftManualOverride] = @IsShiftManualOverride
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[ShiftSet] ([Id], [IsShiftManualOverride], [DateCreated])
        VALUES (@id, @IsShiftManualOverride, SYSUTCDATETIME());
    SELECT @id;
END
