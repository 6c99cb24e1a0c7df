IF TYPE_ID(N'dbo.AuditShiftType') IS NULL
    CREATE TYPE dbo.[AuditShiftType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [ShiftNumber] int NULL,
        [HoursPerShift] decimal(38, 18) NULL,
        [DaysPerWeek] decimal(38, 18) NULL,
        [WeeksPerYear] decimal(38, 18) NULL,
        [DateCreated] datetime2 NULL,
        [ShiftSet_Id] uniqueidentifier NULL
    );
