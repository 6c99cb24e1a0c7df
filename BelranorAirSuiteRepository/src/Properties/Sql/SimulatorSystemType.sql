IF TYPE_ID(N'dbo.SimulatorSystemType') IS NULL
    CREATE TYPE dbo.[SimulatorSystemType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [Index] int NULL,
        [Name] nvarchar(1000) NULL,
        [Description] nvarchar(1000) NULL,
        [SystemVolume] decimal(38, 18) NULL,
        [SequencingMode] nvarchar(1000) NULL,
        [Color] nvarchar(1000) NULL,
        [IsBaseSystem] bit NULL,
        [IsOn] bit NULL,
        [IsLockedAuditSystem] bit NULL,
        [ShiftSetId] uniqueidentifier NULL,
        [DateCreated] datetime2 NULL,
        [SimulatorSystemComparison_Id] uniqueidentifier NULL
    );
