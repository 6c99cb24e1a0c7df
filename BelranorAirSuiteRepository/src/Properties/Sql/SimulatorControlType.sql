IF TYPE_ID(N'dbo.SimulatorControlType') IS NULL
    CREATE TYPE dbo.[SimulatorControlType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [ControlIndex] int NULL,
        [SimulatorControlComparisonId] uniqueidentifier NULL,
        [CompressorId] uniqueidentifier NULL,
        [Color] nvarchar(1000) NULL,
        [ColorIndex] int NULL,
        [LineWidth] int NULL,
        [Model] nvarchar(1000) NULL,
        [ControlType] nvarchar(1000) NULL,
        [CompressorType] nvarchar(1000) NULL,
        [UnloadPowerPercent] decimal(38, 18) NULL,
        [BlowDownCycleTime] decimal(38, 18) NULL,
        [SystemVolume] decimal(38, 18) NULL,
        [DateCreated] datetime2 NULL
    );
