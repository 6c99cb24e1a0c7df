-- Version step 1.1.5: the project's own copy of its customer's details (ProjectCustomer).
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'Id') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'Name') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [Name] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'Website') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [Website] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'PhoneNumber') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [PhoneNumber] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'Address') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [Address] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'City') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [City] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'State') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [State] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'PostalCode') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [PostalCode] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.ProjectCustomer', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.ProjectCustomer', N'DateCreated') IS NULL
    ALTER TABLE dbo.[ProjectCustomer] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
