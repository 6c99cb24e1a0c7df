CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorCagiCompressors]
    @basicComparisonId uniqueidentifier,
    @items dbo.[SimulatorCagiCompressorType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (SELECT x.[Id] FROM dbo.[SimulatorCagiCompressor] AS x WHERE x.[SimulatorBasicComparisonId] = @basicComparisonId AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = x.[Id]));
    DELETE t FROM dbo.[SimulatorCagiCompressor] AS t
    WHERE t.[SimulatorBasicComparisonId] = @basicComparisonId
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
    MERGE dbo.[SimulatorCagiCompressor] AS t
    USING @items AS s ON t.[Id] = s.[Id]
    WHEN MATCHED THEN UPDATE SET
        [SimulatorBasicComparisonId] = s.[SimulatorBasicComparisonId],
        [OriginalLibraryCompressorId] = s.[OriginalLibraryCompressorId],
        [CompressorIndex] = s.[CompressorIndex],
        [Name] = s.[Name],
        [Manufacturer] = s.[Manufacturer],
        [ModelNumber] = s.[ModelNumber],
        [Type] = s.[Type],
        [CoolingType] = s.[CoolingType],
        [Stages] = s.[Stages],
        [IsSimulated] = s.[IsSimulated],
        [Color] = s.[Color],
        [LineWidth] = s.[LineWidth],
        [LoadPressure] = s.[LoadPressure],
        [UnloadPressure] = s.[UnloadPressure],
        [IsOn] = s.[IsOn],
        [ControlType] = s.[ControlType],
        [NominalHp] = s.[NominalHp],
        [HasCagiDataSheet] = s.[HasCagiDataSheet],
        [PowerMeasurementIncludesHp] = s.[PowerMeasurementIncludesHp],
        [InstallationCost] = s.[InstallationCost],
        [AnnualMaintenanceCost] = s.[AnnualMaintenanceCost],
        [OtherAnnualCost] = s.[OtherAnnualCost],
        [ColorOrderIndex] = s.[ColorOrderIndex],
        [HasCagiCurve] = s.[HasCagiCurve],
        [HasCustomCurve] = s.[HasCustomCurve],
        [UseCagiCurve] = s.[UseCagiCurve],
        [UseGenericCurve] = s.[UseGenericCurve],
        [UseCustomCurve] = s.[UseCustomCurve],
        [DateCreated] = s.[DateCreated],
        [Index] = s.[Index]
    WHEN NOT MATCHED THEN INSERT ([Id], [SimulatorBasicComparisonId], [OriginalLibraryCompressorId], [CompressorIndex], [Name], [Manufacturer], [ModelNumber], [Type], [CoolingType], [Stages], [IsSimulated], [Color], [LineWidth], [LoadPressure], [UnloadPressure], [IsOn], [ControlType], [NominalHp], [HasCagiDataSheet], [PowerMeasurementIncludesHp], [InstallationCost], [AnnualMaintenanceCost], [OtherAnnualCost], [ColorOrderIndex], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [DateCreated], [Index])
        VALUES (s.[Id], s.[SimulatorBasicComparisonId], s.[OriginalLibraryCompressorId], s.[CompressorIndex], s.[Name], s.[Manufacturer], s.[ModelNumber], s.[Type], s.[CoolingType], s.[Stages], s.[IsSimulated], s.[Color], s.[LineWidth], s.[LoadPressure], s.[UnloadPressure], s.[IsOn], s.[ControlType], s.[NominalHp], s.[HasCagiDataSheet], s.[PowerMeasurementIncludesHp], s.[InstallationCost], s.[AnnualMaintenanceCost], s.[OtherAnnualCost], s.[ColorOrderIndex], s.[HasCagiCurve], s.[HasCustomCurve], s.[UseCagiCurve], s.[UseGenericCurve], s.[UseCustomCurve], s.[DateCreated], s.[Index]);
END
