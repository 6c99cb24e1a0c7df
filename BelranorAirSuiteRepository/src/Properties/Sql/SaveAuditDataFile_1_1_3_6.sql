CREATE OR ALTER PROCEDURE dbo.[SaveAuditDataFile]
    @id uniqueidentifier,
    @AirAuditId uniqueidentifier,
    @FileName nvarchar(max),
    @LogStart datetime2,
    @LogEnd datetime2,
    @SampleRate int,
    @TotalSamples int,
    @DateSampleRatePartialHeader nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[AuditDataFile] WHERE [Id] = @id AND [AirAuditId] = @AirAuditId)
        UPDATE dbo.[AuditDataFile] SET
            [FileName] = @FileName,
            [LogStart] = @LogStart,
            [LogEnd] = @LogEnd,
            [SampleRate] = @SampleRate,
            [TotalSamples] = @TotalSamples,
            [DateSampleRatePartialHeader] = @DateSampleRatePartialHeader
        WHERE [Id] = @id AND [AirAuditId] = @AirAuditId;
    ELSE
        INSERT INTO dbo.[AuditDataFile] ([Id], [AirAuditId], [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated])
        VALUES (@id, @AirAuditId, @FileName, @LogStart, @LogEnd, @SampleRate, @TotalSamples, @DateSampleRatePartialHeader, SYSUTCDATETIME());
    SELECT @id;
END
