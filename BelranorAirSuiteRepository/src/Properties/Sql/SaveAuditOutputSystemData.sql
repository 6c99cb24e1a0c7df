CREATE OR ALTER PROCEDURE dbo.[SaveAuditOutputSystemData]
    @ProjectId uniqueidentifier,
    @SystemData varbinary(max)
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM dbo.[AuditOutputSystemData] WHERE [ProjectId] = @ProjectId)
        UPDATE dbo.[AuditOutputSystemData] SET
            [SerializedData] = @SystemData,
            [LastModifiedDateTimeUTC] = SYSUTCDATETIME()
        WHERE [ProjectId] = @ProjectId;
    ELSE
        INSERT INTO dbo.[AuditOutputSystemData] ([ProjectId], [SerializedData], [LastModifiedDateTimeUTC], [CreateDateTimeUTC])
        VALUES (@ProjectId, @SystemData, SYSUTCDATETIME(), SYSUTCDATETIME());
END
