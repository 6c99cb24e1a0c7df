IF TYPE_ID(N'dbo.AuditCompressorType') IS NULL
    CREATE TYPE dbo.[AuditCompressorType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [AirAuditId] uniqueidentifier NULL,
        [Name] nvarchar(1000) NULL,
        [manufacturer] nvarchar(1000) NULL,
        [modelNumber] nvarchar(1000) NULL,
        [type] nvarchar(1000) NULL,
        [powerMeasurementIncludesHp] bit NULL,
        [stages] int NULL,
        [IsStandby] bit NULL,
        [controlType] nvarchar(1000) NULL,
        [coolingType] nvarchar(1000) NULL,
        [nominalHp] decimal(38, 18) NULL,
        [hasCagiCurve] bit NULL,
        [hasCustomCurve] bit NULL,
        [useCagiCurve] bit NULL,
        [useGenericCurve] bit NULL,
        [useCustomCurve] bit NULL,
        [PowerChannelId] uniqueidentifier NULL,
        [PowerReadingIncludesFanAuxPower] bit NULL,
        [PowerDataFileVolts] decimal(38, 18) NULL,
        [PowerDataFilePowerFactor] decimal(38, 18) NULL,
        [PressureChannelId] uniqueidentifier NULL,
        [DateCreated] datetime2 NULL,
        [Index] int NULL
    );
