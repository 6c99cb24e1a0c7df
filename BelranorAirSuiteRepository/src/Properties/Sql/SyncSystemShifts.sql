CREATE OR ALTER PROCEDURE dbo.[SyncSystemShifts]
    @systemId uniqueidentifier,
    @items dbo.[SystemShiftType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.[SystemShift] AS t
    WHERE t.[SystemShiftSet_Id] = @systemId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[SystemShift] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [Index] = s.[Index],
        [ShiftName] = s.[ShiftName],
        [HoursPerShift] = s.[HoursPerShift],
        [DaysPerWeek] = s.[DaysPerWeek],
        [WeeksPerYear] = s.[WeeksPerYear],
        [RequiredFlow] = s.[RequiredFlow],
        [DateCreated] = s.[DateCreated],
        [SystemShiftSet_Id] = s.[SystemShiftSet_Id]
    WHEN NOT MATCHED THEN INSERT ([Id], [Index], [ShiftName], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [RequiredFlow], [DateCreated], [SystemShiftSet_Id])
        VALUES (s.[Id], s.[Index], s.[ShiftName], s.[HoursPerShift], s.[DaysPerWeek], s.[WeeksPerYear], s.[RequiredFlow], s.[DateCreated], s.[SystemShiftSet_Id]);
END
