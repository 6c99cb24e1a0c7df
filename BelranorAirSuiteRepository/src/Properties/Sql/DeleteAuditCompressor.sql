CREATE OR ALTER PROCEDURE dbo.[DeleteAuditCompressor]
    @id uniqueidentifier,
    @AirAuditId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [AuditCompressor_Id] = @id AND [AuditCompressor_AirAuditId] = @AirAuditId;
    DELETE FROM dbo.[AuditCompressor] WHERE [Id] = @id AND [AirAuditId] = @AirAuditId;
END
