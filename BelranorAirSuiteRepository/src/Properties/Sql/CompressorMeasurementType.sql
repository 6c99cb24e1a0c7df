IF TYPE_ID(N'dbo.CompressorMeasurementType') IS NULL
    CREATE TYPE dbo.[CompressorMeasurementType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [CompressorId] uniqueidentifier NULL,
        [Index] int NULL,
        [Name] nvarchar(1000) NULL,
        [PowerMeasurement] decimal(38, 18) NULL,
        [FlowMeasurement] decimal(38, 18) NULL,
        [PressureMeasurement] decimal(38, 18) NULL,
        [IsDefaultMeasurement] bit NULL
    );
