-- Numbers the measurements of library compressors whose measurements all still carry index 0.
WITH m AS (
    SELECT [Index], ROW_NUMBER() OVER (PARTITION BY [CompressorId] ORDER BY [IsDefaultMeasurement] DESC, [PowerMeasurement] DESC) - 1 AS [NewIndex]
    FROM dbo.[CompressorMeasurement]
    WHERE [CompressorId] IN (SELECT [CompressorId] FROM dbo.[CompressorMeasurement] GROUP BY [CompressorId] HAVING COUNT(*) > 1 AND MAX([Index]) = 0)
)
UPDATE m SET [Index] = [NewIndex];
