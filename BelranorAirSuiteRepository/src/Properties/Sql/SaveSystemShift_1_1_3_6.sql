CREATE OR ALTER PROCEDURE dbo.[SaveSystemShift]
    @id uniqueidentifier,
    @index int,
    @shiftName nvarchar(max),
    @hoursPerShift decimal(38, 18),
    @daysPerWeek decimal(38, 18),
    @weeksPerYear decimal(38, 18),
    @requiredFlow decimal(38, 18),
    @shiftSetId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SystemShift] WHERE [Id] = @id)
        UPDATE dbo.[SystemShift] SET
            [Index] = @index,
            [ShiftName] = @shiftName,
            [HoursPerShift] = @hoursPerShift,
            [DaysPerWeek] = @daysPerWeek,
            [WeeksPerYear] = @weeksPerYear,
            [RequiredFlow] = @requiredFlow,
            [SystemShiftSet_Id] = @shiftSetId
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SystemShift] ([Id], [Index], [ShiftName], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [RequiredFlow], [SystemShiftSet_Id], [DateCreated])
        VALUES (@id, @index, @shiftName, @hoursPerShift, @daysPerWeek, @weeksPerYear, @requiredFlow, @shiftSetId, SYSUTCDATETIME());
    SELECT @id;
END
