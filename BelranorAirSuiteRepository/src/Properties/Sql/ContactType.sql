IF TYPE_ID(N'dbo.ContactType') IS NULL
    CREATE TYPE dbo.[ContactType] AS TABLE
    (
        [Id] uniqueidentifier NULL,
        [CustomerId] uniqueidentifier NULL,
        [Name] nvarchar(1000) NULL,
        [PhoneNumber] nvarchar(1000) NULL,
        [Extension] nvarchar(1000) NULL,
        [Email] nvarchar(1000) NULL,
        [Title] nvarchar(1000) NULL,
        [DateCreated] datetime2 NULL
    );
