CREATE OR ALTER PROCEDURE dbo.[SyncSystemCompressors]
    @systemId uniqueidentifier,
    @items dbo.[SystemCompressorType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_Id] IN (SELECT x.[Id] FROM dbo.[SystemCompressor] AS x WHERE x.[SimulatorSystemId] = @systemId AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = x.[Id]));
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_Id] IN (SELECT x.[Id] FROM dbo.[SystemCompressor] AS x WHERE x.[SimulatorSystemId] = @systemId AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = x.[Id]));
    DELETE t FROM dbo.[SystemCompressor] AS t
    WHERE t.[SimulatorSystemId] = @systemId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id] AND t.[SimulatorSystemId] = s.[SimulatorSystemId]);
    MERGE dbo.[SystemCompressor] AS t
    USING @items AS s ON t.[Id] = s.[Id] AND t.[SimulatorSystemId] = s.[SimulatorSystemId]
    WHEN MATCHED THEN UPDATE SET
        [Index] = s.[Index],
        [Name] = s.[Name],
        [Manufacturer] = s.[Manufacturer],
        [ModelNumber] = s.[ModelNumber],
        [Type] = s.[Type],
        [PowerMeasurementIncludesHp] = s.[PowerMeasurementIncludesHp],
        [Stages] = s.[Stages],
        [ControlType] = s.[ControlType],
        [CoolingType] = s.[CoolingType],
        [NominalHp] = s.[NominalHp],
        [CompressorSpecsId] = s.[CompressorSpecsId],
        [HasCagiCurve] = s.[HasCagiCurve],
        [HasCustomCurve] = s.[HasCustomCurve],
        [UseCagiCurve] = s.[UseCagiCurve],
        [UseGenericCurve] = s.[UseGenericCurve],
        [UseCustomCurve] = s.[UseCustomCurve],
        [InstallationCost] = s.[InstallationCost],
        [EquipmentCost] = s.[EquipmentCost],
        [AnnualMaintenanceCost] = s.[AnnualMaintenanceCost],
        [OtherAnnualCost] = s.[OtherAnnualCost],
        [LoadPressure] = s.[LoadPressure],
        [UnloadPressure] = s.[UnloadPressure],
        [IsOn] = s.[IsOn],
        [IsTrim] = s.[IsTrim],
        [DateCreated] = s.[DateCreated]
    WHEN NOT MATCHED THEN INSERT ([Id], [SimulatorSystemId], [Index], [Name], [Manufacturer], [ModelNumber], [Type], [PowerMeasurementIncludesHp], [Stages], [ControlType], [CoolingType], [NominalHp], [CompressorSpecsId], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [InstallationCost], [EquipmentCost], [AnnualMaintenanceCost], [OtherAnnualCost], [LoadPressure], [UnloadPressure], [IsOn], [IsTrim], [DateCreated])
        VALUES (s.[Id], s.[SimulatorSystemId], s.[Index], s.[Name], s.[Manufacturer], s.[ModelNumber], s.[Type], s.[PowerMeasurementIncludesHp], s.[Stages], s.[ControlType], s.[CoolingType], s.[NominalHp], s.[CompressorSpecsId], s.[HasCagiCurve], s.[HasCustomCurve], s.[UseCagiCurve], s.[UseGenericCurve], s.[UseCustomCurve], s.[InstallationCost], s.[EquipmentCost], s.[AnnualMaintenanceCost], s.[OtherAnnualCost], s.[LoadPressure], s.[UnloadPressure], s.[IsOn], s.[IsTrim], s.[DateCreated]);
END
