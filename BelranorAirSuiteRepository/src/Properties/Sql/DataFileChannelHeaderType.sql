IF TYPE_ID(N'dbo.DataFileChannelHeaderType') IS NULL
    CREATE TYPE dbo.[DataFileChannelHeaderType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [DataFileChannelId] uniqueidentifier NULL,
        [FileName] nvarchar(1000) NULL,
        [ChannelNumber] int NULL,
        [UnitKey] nvarchar(1000) NULL,
        [Units] nvarchar(1000) NULL,
        [DateCreated] datetime2 NULL,
        [AuditDataFile_Id] uniqueidentifier NULL,
        [AuditDataFile_AirAuditId] uniqueidentifier NULL,
        [ChannelName] nvarchar(1000) NULL
    );
