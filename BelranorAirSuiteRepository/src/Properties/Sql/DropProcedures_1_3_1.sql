-- The procedures that the 1.3.1 step creates again.
IF OBJECT_ID(N'dbo.SaveContacts', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveContacts];
IF OBJECT_ID(N'dbo.SaveLinkedCustomers', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveLinkedCustomers];
IF OBJECT_ID(N'dbo.GetCustomerHeaders', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[GetCustomerHeaders];
IF OBJECT_ID(N'dbo.GetCustomerLibraryDetails', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[GetCustomerLibraryDetails];
IF OBJECT_ID(N'dbo.GetProjectListDetails', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[GetProjectListDetails];
IF OBJECT_ID(N'dbo.SaveProjectContacts', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveProjectContacts];
IF OBJECT_ID(N'dbo.SaveAuditShifts', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditShifts];
IF OBJECT_ID(N'dbo.SaveAuditCompressors', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditCompressors];
IF OBJECT_ID(N'dbo.SaveAuditCompressorSpecs', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditCompressorSpecs];
IF OBJECT_ID(N'dbo.SaveAuditDataFiles', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveAuditDataFiles];
IF OBJECT_ID(N'dbo.SaveProject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveProject];
IF OBJECT_ID(N'dbo.SaveProjectCustomer', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[SaveProjectCustomer];
IF OBJECT_ID(N'dbo.GetProjectTypeSummary', N'P') IS NOT NULL
    DROP PROCEDURE dbo.[GetProjectTypeSummary];
