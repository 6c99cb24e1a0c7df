CREATE OR ALTER PROCEDURE dbo.[SaveAuditCompressors]
    @ProjectId uniqueidentifier,
    @items dbo.[AuditCompressorType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE c FROM dbo.[CompressorSpecs] AS c
    WHERE c.[AuditCompressor_AirAuditId] = @ProjectId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = c.[AuditCompressor_Id]);
    DELETE t FROM dbo.[AuditCompressor] AS t
    WHERE t.[AirAuditId] = @ProjectId
      AND NOT EXISTS (SELECT 1 FROM (SELECT * FROM @items WHERE [Id] <> '00000000-0000-0000-0000-000000000000') AS s WHERE t.[Id] = s.[Id] AND t.[AirAuditId] = @ProjectId);
    MERGE dbo.[AuditCompressor] AS t
    USING (SELECT * FROM @items WHERE [Id] <> '00000000-0000-0000-0000-000000000000') AS s ON t.[Id] = s.[Id] AND t.[AirAuditId] = @ProjectId
    WHEN MATCHED THEN UPDATE SET
        [Name] = s.[Name],
        [Manufacturer] = s.[manufacturer],
        [ModelNumber] = s.[modelNumber],
        [Type] = s.[type],
        [PowerMeasurementIncludesHp] = s.[powerMeasurementIncludesHp],
        [Stages] = s.[stages],
        [IsStandby] = s.[IsStandby],
        [ControlType] = s.[controlType],
        [CoolingType] = s.[coolingType],
        [NominalHp] = s.[nominalHp],
        [HasCagiCurve] = s.[hasCagiCurve],
        [HasCustomCurve] = s.[hasCustomCurve],
        [UseCagiCurve] = s.[useCagiCurve],
        [UseGenericCurve] = s.[useGenericCurve],
        [UseCustomCurve] = s.[useCustomCurve],
        [PowerChannelId] = s.[PowerChannelId],
        [PowerReadingIncludesFanAuxPower] = s.[PowerReadingIncludesFanAuxPower],
        [PowerDataFileVolts] = s.[PowerDataFileVolts],
        [PowerDataFilePowerFactor] = s.[PowerDataFilePowerFactor],
        [PressureChannelId] = s.[PressureChannelId],
        [DateCreated] = s.[DateCreated],
        [Index] = s.[Index]
    WHEN NOT MATCHED THEN INSERT ([Id], [AirAuditId], [Name], [Manufacturer], [ModelNumber], [Type], [PowerMeasurementIncludesHp], [Stages], [IsStandby], [ControlType], [CoolingType], [NominalHp], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [PowerChannelId], [PowerReadingIncludesFanAuxPower], [PowerDataFileVolts], [PowerDataFilePowerFactor], [PressureChannelId], [DateCreated], [Index])
        VALUES (s.[Id], @ProjectId, s.[Name], s.[manufacturer], s.[modelNumber], s.[type], s.[powerMeasurementIncludesHp], s.[stages], s.[IsStandby], s.[controlType], s.[coolingType], s.[nominalHp], s.[hasCagiCurve], s.[hasCustomCurve], s.[useCagiCurve], s.[useGenericCurve], s.[useCustomCurve], s.[PowerChannelId], s.[PowerReadingIncludesFanAuxPower], s.[PowerDataFileVolts], s.[PowerDataFilePowerFactor], s.[PressureChannelId], s.[DateCreated], s.[Index]);
    INSERT INTO dbo.[AuditCompressor] ([Id], [AirAuditId], [Index], [Name], [Manufacturer], [ModelNumber], [Type], [ControlType], [CoolingType], [Stages], [NominalHp], [PowerMeasurementIncludesHp], [IsStandby], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [PowerChannelId], [PowerReadingIncludesFanAuxPower], [PowerDataFileVolts], [PowerDataFilePowerFactor], [PressureChannelId], [DateCreated])
        SELECT NEWID(), @ProjectId, [Index], [Name], [manufacturer], [modelNumber], [type], [controlType], [coolingType], [stages], [nominalHp], [powerMeasurementIncludesHp], [IsStandby], [hasCagiCurve], [hasCustomCurve], [useCagiCurve], [useGenericCurve], [useCustomCurve], [PowerChannelId], [PowerReadingIncludesFanAuxPower], [PowerDataFileVolts], [PowerDataFilePowerFactor], [PressureChannelId], [DateCreated]
        FROM @items WHERE [Id] = '00000000-0000-0000-0000-000000000000';
    SELECT [Id], [Index] FROM dbo.[AuditCompressor] WHERE [AirAuditId] = @ProjectId;
END
