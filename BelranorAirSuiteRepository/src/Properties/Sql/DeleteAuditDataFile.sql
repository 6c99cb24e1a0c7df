CREATE OR ALTER PROCEDURE dbo.[DeleteAuditDataFile]
    @id uniqueidentifier,
    @AirAuditId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[DataFileChannelHeader] WHERE [AuditDataFile_Id] = @id AND [AuditDataFile_AirAuditId] = @AirAuditId;
    DELETE FROM dbo.[AuditDataFile] WHERE [Id] = @id AND [AirAuditId] = @AirAuditId;
END
