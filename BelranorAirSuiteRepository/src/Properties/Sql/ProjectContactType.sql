IF TYPE_ID(N'dbo.ProjectContactType') IS NULL
    CREATE TYPE dbo.[ProjectContactType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [ProjectId] uniqueidentifier NULL,
        [Name] nvarchar(1000) NULL,
        [PhoneNumber] nvarchar(1000) NULL,
        [Email] nvarchar(1000) NULL,
        [DateCreated] datetime2 NULL
    );
