-- Version step of userProfileFixPart3: profiles no longer point at an account row.
IF COL_LENGTH(N'dbo.UserProfile', N'Account_Id') IS NOT NULL AND INDEXPROPERTY(OBJECT_ID(N'dbo.UserProfile'), N'IX_Account_Id', N'IndexId') IS NULL
   AND NOT EXISTS (SELECT 1 FROM sys.foreign_key_columns WHERE parent_object_id = OBJECT_ID(N'dbo.UserProfile') AND parent_column_id = COLUMNPROPERTY(OBJECT_ID(N'dbo.UserProfile'), N'Account_Id', N'ColumnId'))
    ALTER TABLE dbo.[UserProfile] DROP COLUMN [Account_Id];
