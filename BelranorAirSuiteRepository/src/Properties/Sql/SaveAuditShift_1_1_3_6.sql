CREATE OR ALTER PROCEDURE dbo.[SaveAuditShift]
    @id uniqueidentifier,
    @ShiftNumber int,
    @HoursPerShift decimal(38, 18),
    @DaysPerWeek decimal(38, 18),
    @WeeksPerYear decimal(38, 18),
    @ShiftSetId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[Shift] WHERE [Id] = @id)
        UPDATE dbo.[Shift] SET
            [ShiftNumber] = @ShiftNumber,
            [HoursPerShift] = @HoursPerShift,
            [DaysPerWeek] = @DaysPerWeek,
            [WeeksPerYear] = @WeeksPerYear,
            [ShiftSet_Id] = @ShiftSetId
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[Shift] ([Id], [ShiftNumber], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [ShiftSet_Id], [DateCreated])
        VALUES (@id, @ShiftNumber, @HoursPerShift, @DaysPerWeek, @WeeksPerYear, @ShiftSetId, SYSUTCDATETIME());
    SELECT @id;
END
