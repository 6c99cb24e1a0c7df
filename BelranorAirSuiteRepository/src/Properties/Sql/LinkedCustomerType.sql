IF TYPE_ID(N'dbo.LinkedCustomerType') IS NULL
    CREATE TYPE dbo.[LinkedCustomerType] AS TABLE
    (
        [CustomerId] uniqueidentifier NULL,
        [LinkedCustomerId] uniqueidentifier NULL
    );
