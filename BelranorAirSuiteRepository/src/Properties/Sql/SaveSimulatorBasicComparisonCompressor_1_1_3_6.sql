CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorBasicComparisonCompressor]
    @id uniqueidentifier,
    @SimulatorBasicComparisonId uniqueidentifier,
    @CompressorIndex int,
    @OriginalLibraryCompressorId uniqueidentifier,
    @name nvarchar(100),
    @Manufacturer nvarchar(150),
    @ModelNumber nvarchar(150),
    @type nvarchar(150),
    @powerMeasurementIncludesHp bit,
    @stages int,
    @controlType nvarchar(150),
    @coolingType nvarchar(max),
    @nominalHp decimal(38, 18),
    @hasCagiCurve bit,
    @hasCustomCurve bit,
    @useCagiCurve bit,
    @useGenericCurve bit,
    @useCustomCurve bit,
    @installationCost decimal(38, 18),
    @annualMaintenanceCost decimal(38, 18),
    @otherAnnualCost decimal(38, 18),
    @loadPressure decimal(38, 18),
    @unloadPressure decimal(38, 18),
    @isOn bit,
    @isSimulated bit,
    @color nvarchar(max),
    @lineWidth int,
    @HasCagiDataSheet bit
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SimulatorCagiCompressor] WHERE [Id] = @id)
        UPDATE dbo.[SimulatorCagiCompressor] SET
            [SimulatorBasicComparisonId] = @SimulatorBasicComparisonId,
            [CompressorIndex] = @CompressorIndex,
            [OriginalLibraryCompressorId] = @OriginalLibraryCompressorId,
            [Name] = @name,
            [Manufacturer] = @Manufacturer,
            [ModelNumber] = @ModelNumber,
            [Type] = @type,
            [PowerMeasurementIncludesHp] = @powerMeasurementIncludesHp,
            [Stages] = @stages,
            [ControlType] = @controlType,
            [CoolingType] = @coolingType,
            [NominalHp] = @nominalHp,
            [HasCagiCurve] = @hasCagiCurve,
            [HasCustomCurve] = @hasCustomCurve,
            [UseCagiCurve] = @useCagiCurve,
            [UseGenericCurve] = @useGenericCurve,
            [UseCustomCurve] = @useCustomCurve,
            [InstallationCost] = @installationCost,
            [AnnualMaintenanceCost] = @annualMaintenanceCost,
            [OtherAnnualCost] = @otherAnnualCost,
            [LoadPressure] = @loadPressure,
            [UnloadPressure] = @unloadPressure,
            [IsOn] = @isOn,
            [IsSimulated] = @isSimulated,
            [Color] = @color,
            [LineWidth] = @lineWidth,
            [HasCagiDataSheet] = @HasCagiDataSheet
        WHERE [Id] = @id;
    ELSE
        INSERT INTO dbo.[SimulatorCagiCompressor] ([Id], [SimulatorBasicComparisonId], [CompressorIndex], [OriginalLibraryCompressorId], [Name], [Manufacturer], [ModelNumber], [Type], [PowerMeasurementIncludesHp], [Stages], [ControlType], [CoolingType], [NominalHp], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [InstallationCost], [AnnualMaintenanceCost], [OtherAnnualCost], [LoadPressure], [UnloadPressure], [IsOn], [IsSimulated], [Color], [LineWidth], [HasCagiDataSheet], [Index], [ColorOrderIndex], [DateCreated])
        VALUES (@id, @SimulatorBasicComparisonId, @CompressorIndex, @OriginalLibraryCompressorId, @name, @Manufacturer, @ModelNumber, @type, @powerMeasurementIncludesHp, @stages, @controlType, @coolingType, @nominalHp, @hasCagiCurve, @hasCustomCurve, @useCagiCurve, @useGenericCurve, @useCustomCurve, @installationCost, @annualMaintenanceCost, @otherAnnualCost, @loadPressure, @unloadPressure, @isOn, @isSimulated, @color, @lineWidth, @HasCagiDataSheet, 0, 0, SYSUTCDATETIME());
    SELECT @id;
END
