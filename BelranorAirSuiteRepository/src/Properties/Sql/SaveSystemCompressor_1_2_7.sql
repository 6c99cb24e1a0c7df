CREATE OR ALTER PROCEDURE dbo.[SaveSystemCompressor]
    @id uniqueidentifier,
    @SimulatorSystemId uniqueidentifier,
    @Index int,
    @name nvarchar(100),
    @Manufacturer nvarchar(150),
    @ModelNumber nvarchar(150),
    @type nvarchar(150),
    @powerMeasurementIncludesHp bit,
    @stages int,
    @controlType nvarchar(150),
    @coolingType nvarchar(max),
    @nominalHp decimal(38, 18),
    @compressorSpecsId uniqueidentifier,
    @hasCagiCurve bit,
    @hasCustomCurve bit,
    @useCagiCurve bit,
    @useGenericCurve bit,
    @useCustomCurve bit,
    @installationCost decimal(38, 18),
    @equipmentCost decimal(38, 18),
    @annualMaintenanceCost decimal(38, 18),
    @otherAnnualCost decimal(38, 18),
    @loadPressure decimal(38, 18),
    @unloadPressure decimal(38, 18),
    @isOn bit,
    @isTrim bit
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
    IF EXISTS (SELECT 1 FROM dbo.[SystemCompressor] WHERE [Id] = @id AND [SimulatorSystemId] = @SimulatorSystemId)
        UPDATE dbo.[SystemCompressor] SET
            [Index] = @Index,
            [Name] = @name,
            [Manufacturer] = @Manufacturer,
            [ModelNumber] = @ModelNumber,
            [Type] = @type,
            [PowerMeasurementIncludesHp] = @powerMeasurementIncludesHp,
            [Stages] = @stages,
            [ControlType] = @controlType,
            [CoolingType] = @coolingType,
            [NominalHp] = @nominalHp,
            [CompressorSpecsId] = @compressorSpecsId,
            [HasCagiCurve] = @hasCagiCurve,
            [HasCustomCurve] = @hasCustomCurve,
            [UseCagiCurve] = @useCagiCurve,
            [UseGenericCurve] = @useGenericCurve,
            [UseCustomCurve] = @useCustomCurve,
            [InstallationCost] = @installationCost,
            [EquipmentCost] = @equipmentCost,
            [AnnualMaintenanceCost] = @annualMaintenanceCost,
            [OtherAnnualCost] = @otherAnnualCost,
            [LoadPressure] = @loadPressure,
            [UnloadPressure] = @unloadPressure,
            [IsOn] = @isOn,
            [IsTrim] = @isTrim
        WHERE [Id] = @id AND [SimulatorSystemId] = @SimulatorSystemId;
    ELSE
        INSERT INTO dbo.[SystemCompressor] ([Id], [SimulatorSystemId], [Index], [Name], [Manufacturer], [ModelNumber], [Type], [PowerMeasurementIncludesHp], [Stages], [ControlType], [CoolingType], [NominalHp], [CompressorSpecsId], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [InstallationCost], [EquipmentCost], [AnnualMaintenanceCost], [OtherAnnualCost], [LoadPressure], [UnloadPressure], [IsOn], [IsTrim], [DateCreated])
        VALUES (@id, @SimulatorSystemId, @Index, @name, @Manufacturer, @ModelNumber, @type, @powerMeasurementIncludesHp, @stages, @controlType, @coolingType, @nominalHp, @compressorSpecsId, @hasCagiCurve, @hasCustomCurve, @useCagiCurve, @useGenericCurve, @useCustomCurve, @installationCost, @equipmentCost, @annualMaintenanceCost, @otherAnnualCost, @loadPressure, @unloadPressure, @isOn, @isTrim, SYSUTCDATETIME());
    SELECT @id;
END
