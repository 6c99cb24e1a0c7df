IF TYPE_ID(N'dbo.AuditCompressorMeasurementType') IS NULL
    CREATE TYPE dbo.[AuditCompressorMeasurementType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [Index] int NULL,
        [CompressorId] uniqueidentifier NULL,
        [Name] nvarchar(1000) NULL,
        [PowerMeasurement] decimal(38, 18) NULL,
        [FlowMeasurement] decimal(38, 18) NULL,
        [PressureMeasurement] decimal(38, 18) NULL,
        [IsDefaultMeasurement] bit NULL,
        [AuditCompressor_Id] uniqueidentifier NULL,
        [AuditCompressor_AirAuditId] uniqueidentifier NULL
    );
