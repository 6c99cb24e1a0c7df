IF TYPE_ID(N'dbo.SimulatorCompressorMeasurementType') IS NULL
    CREATE TYPE dbo.[SimulatorCompressorMeasurementType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [CompressorId] uniqueidentifier NULL,
        [Index] int NULL,
        [Name] nvarchar(1000) NULL,
        [PowerMeasurement] decimal(38, 18) NULL,
        [FlowMeasurement] decimal(38, 18) NULL,
        [PressureMeasurement] decimal(38, 18) NULL,
        [IsDefaultMeasurement] bit NULL,
        [SimulatorCagiCompressor_Id] uniqueidentifier NULL,
        [SystemCompressor_Id] uniqueidentifier NULL,
        [SystemCompressor_SimulatorSystemId] uniqueidentifier NULL
    );
