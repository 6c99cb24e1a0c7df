-- Version step 1.1.8: a project's customer details go with the project.
IF OBJECT_ID(N'dbo.[FK_dbo.ProjectCustomer_dbo.Project_Id]', N'F') IS NULL
   AND NOT EXISTS (SELECT 1 FROM dbo.[ProjectCustomer] AS c WHERE NOT EXISTS (SELECT 1 FROM dbo.[Project] AS p WHERE p.[Id] = c.[Id]))
    ALTER TABLE dbo.[ProjectCustomer] ADD CONSTRAINT [FK_dbo.ProjectCustomer_dbo.Project_Id] FOREIGN KEY ([Id]) REFERENCES dbo.[Project] ([Id]) ON DELETE CASCADE;
