CREATE OR ALTER PROCEDURE dbo.[SyncAuditShifts]
    @shiftSetId uniqueidentifier,
    @items dbo.[AuditShiftType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[Shift] AS t
    WHERE t.[ShiftSet_Id] = @shiftSetId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[Shift] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [ShiftNumber] = s.[ShiftNumber],
        [HoursPerShift] = s.[HoursPerShift],
        [DaysPerWeek] = s.[DaysPerWeek],
        [WeeksPerYear] = s.[WeeksPerYear],
        [DateCreated] = s.[DateCreated],
        [ShiftSet_Id] = s.[ShiftSet_Id]
    WHEN NOT MATCHED THEN INSERT ([Id], [ShiftNumber], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [DateCreated], [ShiftSet_Id])
        VALUES (s.[Id], s.[ShiftNumber], s.[HoursPerShift], s.[DaysPerWeek], s.[WeeksPerYear], s.[DateCreated], s.[ShiftSet_Id]);
END
