IF TYPE_ID(N'dbo.AuditDataFileType') IS NULL
    CREATE TYPE dbo.[AuditDataFileType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [AirAuditId] uniqueidentifier NULL,
        [FileName] nvarchar(1000) NULL,
        [LogStart] datetime2 NULL,
        [LogEnd] datetime2 NULL,
        [SampleRate] int NULL,
        [TotalSamples] int NULL,
        [DateSampleRatePartialHeader] nvarchar(1000) NULL,
        [DateCreated] datetime2 NULL
    );
