-- Version step of the systemComparisons migration: adds the columns it brings, where a database lacks them. On a database
-- that _2018_02_06_initial has brought to the model's shape it does nothing.
IF OBJECT_ID(N'dbo.CompressorSpecs', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.CompressorSpecs', N'SystemCompressor_Id') IS NULL
    ALTER TABLE dbo.[CompressorSpecs] ADD [SystemCompressor_Id] uniqueidentifier NULL;
IF OBJECT_ID(N'dbo.CompressorSpecs', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.CompressorSpecs', N'SystemCompressor_SimulatorSystemId') IS NULL
    ALTER TABLE dbo.[CompressorSpecs] ADD [SystemCompressor_SimulatorSystemId] uniqueidentifier NULL;
IF OBJECT_ID(N'dbo.CompressorMeasurement', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.CompressorMeasurement', N'Index') IS NULL
    ALTER TABLE dbo.[CompressorMeasurement] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditCompressorMeasurement', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditCompressorMeasurement', N'Index') IS NULL
    ALTER TABLE dbo.[AuditCompressorMeasurement] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorCompressorMeasurement', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorCompressorMeasurement', N'Index') IS NULL
    ALTER TABLE dbo.[SimulatorCompressorMeasurement] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorCompressorMeasurement', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorCompressorMeasurement', N'SimulatorCagiCompressor_Id') IS NULL
    ALTER TABLE dbo.[SimulatorCompressorMeasurement] ADD [SimulatorCagiCompressor_Id] uniqueidentifier NULL;
IF OBJECT_ID(N'dbo.SimulatorCompressorMeasurement', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorCompressorMeasurement', N'SystemCompressor_Id') IS NULL
    ALTER TABLE dbo.[SimulatorCompressorMeasurement] ADD [SystemCompressor_Id] uniqueidentifier NULL;
IF OBJECT_ID(N'dbo.SimulatorCompressorMeasurement', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorCompressorMeasurement', N'SystemCompressor_SimulatorSystemId') IS NULL
    ALTER TABLE dbo.[SimulatorCompressorMeasurement] ADD [SystemCompressor_SimulatorSystemId] uniqueidentifier NULL;
IF OBJECT_ID(N'dbo.SimulatorSystemComparison', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystemComparison', N'Id') IS NULL
    ALTER TABLE dbo.[SimulatorSystemComparison] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SimulatorSystemComparison', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystemComparison', N'LifeCycleYears') IS NULL
    ALTER TABLE dbo.[SimulatorSystemComparison] ADD [LifeCycleYears] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorSystemComparison', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystemComparison', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SimulatorSystemComparison] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'Id') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'Index') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'Name') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [Name] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'Description') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [Description] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'SystemVolume') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [SystemVolume] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'SequencingMode') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [SequencingMode] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'Color') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [Color] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'IsBaseSystem') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [IsBaseSystem] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'IsOn') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [IsOn] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'IsLockedAuditSystem') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [IsLockedAuditSystem] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'ShiftSetId') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [ShiftSetId] uniqueidentifier NULL;
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SimulatorSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SimulatorSystem', N'SimulatorSystemComparison_Id') IS NULL
    ALTER TABLE dbo.[SimulatorSystem] ADD [SimulatorSystemComparison_Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'Id') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'SimulatorSystemId') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [SimulatorSystemId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'Index') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'Name') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [Name] nvarchar(100) NULL;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'Manufacturer') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [Manufacturer] nvarchar(150) NOT NULL DEFAULT N'';
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'ModelNumber') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [ModelNumber] nvarchar(150) NOT NULL DEFAULT N'';
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'Type') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [Type] nvarchar(150) NOT NULL DEFAULT N'';
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'PowerMeasurementIncludesHp') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [PowerMeasurementIncludesHp] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'Stages') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [Stages] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'ControlType') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [ControlType] nvarchar(150) NOT NULL DEFAULT N'';
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'CoolingType') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [CoolingType] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'NominalHp') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [NominalHp] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'CompressorSpecsId') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [CompressorSpecsId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'HasCagiCurve') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [HasCagiCurve] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'HasCustomCurve') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [HasCustomCurve] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'UseCagiCurve') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [UseCagiCurve] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'UseGenericCurve') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [UseGenericCurve] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'UseCustomCurve') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [UseCustomCurve] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'InstallationCost') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [InstallationCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'EquipmentCost') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [EquipmentCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'AnnualMaintenanceCost') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [AnnualMaintenanceCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'OtherAnnualCost') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [OtherAnnualCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'LoadPressure') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [LoadPressure] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'UnloadPressure') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [UnloadPressure] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'IsOn') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [IsOn] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'IsTrim') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [IsTrim] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemCompressor', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemCompressor', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SystemCompressor] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SystemShiftSet', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSet', N'Id') IS NULL
    ALTER TABLE dbo.[SystemShiftSet] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemShiftSet', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSet', N'IsUsingAuditData') IS NULL
    ALTER TABLE dbo.[SystemShiftSet] ADD [IsUsingAuditData] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSet', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSet', N'FlowUnitTypeId') IS NULL
    ALTER TABLE dbo.[SystemShiftSet] ADD [FlowUnitTypeId] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSet', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSet', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SystemShiftSet] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'Id') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'Index') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'ShiftName') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [ShiftName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'HoursPerShift') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [HoursPerShift] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'DaysPerWeek') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [DaysPerWeek] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'WeeksPerYear') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [WeeksPerYear] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'RequiredFlow') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [RequiredFlow] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShift', N'SystemShiftSet_Id') IS NULL
    ALTER TABLE dbo.[SystemShift] ADD [SystemShiftSet_Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemSite', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemSite', N'Id') IS NULL
    ALTER TABLE dbo.[SystemSite] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemSite', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemSite', N'City') IS NULL
    ALTER TABLE dbo.[SystemSite] ADD [City] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemSite', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemSite', N'Elevation') IS NULL
    ALTER TABLE dbo.[SystemSite] ADD [Elevation] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemSite', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemSite', N'AverageTemperature') IS NULL
    ALTER TABLE dbo.[SystemSite] ADD [AverageTemperature] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemSite', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemSite', N'AverageHumidity') IS NULL
    ALTER TABLE dbo.[SystemSite] ADD [AverageHumidity] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemSite', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemSite', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SystemSite] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SystemUtility', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemUtility', N'Id') IS NULL
    ALTER TABLE dbo.[SystemUtility] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemUtility', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemUtility', N'Name') IS NULL
    ALTER TABLE dbo.[SystemUtility] ADD [Name] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemUtility', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemUtility', N'BaseRate') IS NULL
    ALTER TABLE dbo.[SystemUtility] ADD [BaseRate] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemUtility', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemUtility', N'DemandRate') IS NULL
    ALTER TABLE dbo.[SystemUtility] ADD [DemandRate] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemUtility', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemUtility', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SystemUtility] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'Id') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'ProjectId') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'Index') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [Index] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'ShiftName') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [ShiftName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'AnnualHours') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [AnnualHours] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'AveragePower') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [AveragePower] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'AverageFlow') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [AverageFlow] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.AuditSystemShift', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.AuditSystemShift', N'DateCreated') IS NULL
    ALTER TABLE dbo.[AuditSystemShift] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'Id') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'ProjectId') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'SystemId') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [SystemId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'SystemName') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [SystemName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'SystemIndex') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [SystemIndex] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'IsBaseSystem') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [IsBaseSystem] bit NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'LifeCycleYears') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [LifeCycleYears] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'TotalLifecycleCost') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [TotalLifecycleCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'OneTimeCost') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [OneTimeCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'AnnualSavings') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [AnnualSavings] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'SimplePayback') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [SimplePayback] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'TotalFlow') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [TotalFlow] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'NominalPower') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [NominalPower] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'RatedPackagePower') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [RatedPackagePower] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'RatedFullLoadEfficiency') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [RatedFullLoadEfficiency] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'AverageEstimatedEfficiency') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [AverageEstimatedEfficiency] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'EnergyCost') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [EnergyCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'DemandCost') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [DemandCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'PeakDemand') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [PeakDemand] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'MaintenanceCost') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [MaintenanceCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'OtherAnnualCost') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [OtherAnnualCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'DataType') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [DataType] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'AnnuaKiloWattHours') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [AnnuaKiloWattHours] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'AnnualCost') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [AnnualCost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'AnnualHours') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [AnnualHours] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'AveragePressure') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [AveragePressure] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'SequenceMode') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [SequenceMode] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'SystemVolume') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [SystemVolume] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemComparisonOutputSystem', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemComparisonOutputSystem', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SystemComparisonOutputSystem] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SystemRangePerformancePoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemRangePerformancePoint', N'Id') IS NULL
    ALTER TABLE dbo.[SystemRangePerformancePoint] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemRangePerformancePoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemRangePerformancePoint', N'SystemId') IS NULL
    ALTER TABLE dbo.[SystemRangePerformancePoint] ADD [SystemId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemRangePerformancePoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemRangePerformancePoint', N'ProjectId') IS NULL
    ALTER TABLE dbo.[SystemRangePerformancePoint] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemRangePerformancePoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemRangePerformancePoint', N'SystemName') IS NULL
    ALTER TABLE dbo.[SystemRangePerformancePoint] ADD [SystemName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemRangePerformancePoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemRangePerformancePoint', N'SortIndex') IS NULL
    ALTER TABLE dbo.[SystemRangePerformancePoint] ADD [SortIndex] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemRangePerformancePoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemRangePerformancePoint', N'Flow') IS NULL
    ALTER TABLE dbo.[SystemRangePerformancePoint] ADD [Flow] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemRangePerformancePoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemRangePerformancePoint', N'PowerValue') IS NULL
    ALTER TABLE dbo.[SystemRangePerformancePoint] ADD [PowerValue] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemRangePerformancePoint', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemRangePerformancePoint', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SystemRangePerformancePoint] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'Id') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [Id] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'ProjectId') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [ProjectId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'SystemId') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [SystemId] uniqueidentifier NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'ShiftIndex') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [ShiftIndex] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'CompressorIndex') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [CompressorIndex] int NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'ShiftName') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [ShiftName] nvarchar(max) NULL;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'AnnualHours') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [AnnualHours] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'Cost') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [Cost] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'PercentCapacity') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [PercentCapacity] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'RequiredFlow') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [RequiredFlow] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'PercentRunTime') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [PercentRunTime] decimal(38,18) NOT NULL DEFAULT 0;
IF OBJECT_ID(N'dbo.SystemShiftSummary', N'U') IS NOT NULL AND COL_LENGTH(N'dbo.SystemShiftSummary', N'DateCreated') IS NULL
    ALTER TABLE dbo.[SystemShiftSummary] ADD [DateCreated] datetime2(7) NOT NULL DEFAULT '1753-01-01';
