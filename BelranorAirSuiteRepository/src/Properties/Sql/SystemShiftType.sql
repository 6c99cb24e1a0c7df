IF TYPE_ID(N'dbo.SystemShiftType') IS NULL
    CREATE TYPE dbo.[SystemShiftType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [Index] int NULL,
        [ShiftName] nvarchar(1000) NULL,
        [HoursPerShift] decimal(38, 18) NULL,
        [DaysPerWeek] decimal(38, 18) NULL,
        [WeeksPerYear] decimal(38, 18) NULL,
        [RequiredFlow] decimal(38, 18) NULL,
        [DateCreated] datetime2 NULL,
        [SystemShiftSet_Id] uniqueidentifier NULL
    );
