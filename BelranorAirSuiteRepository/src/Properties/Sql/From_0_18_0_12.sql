-- Runs on every start. When the schema is that of the newest migration (a database that the migrations
-- created, or an older one that the version steps have brought up), it creates every table type and
-- procedure in its current form; the version steps of older databases create them as they go.
IF COL_LENGTH(N'dbo.UserSettings', N'ViewAirPath') IS NOT NULL
BEGIN
    IF TYPE_ID(N'dbo.AuditCompressorMeasurementType') IS NULL
        CREATE TYPE dbo.[AuditCompressorMeasurementType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [Index] int NULL,
            [CompressorId] uniqueidentifier NULL,
            [Name] nvarchar(1000) NULL,
            [PowerMeasurement] decimal(38, 18) NULL,
            [FlowMeasurement] decimal(38, 18) NULL,
            [PressureMeasurement] decimal(38, 18) NULL,
            [IsDefaultMeasurement] bit NULL,
            [AuditCompressor_Id] uniqueidentifier NULL,
            [AuditCompressor_AirAuditId] uniqueidentifier NULL
        );
    IF TYPE_ID(N'dbo.AuditCompressorType') IS NULL
        CREATE TYPE dbo.[AuditCompressorType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [AirAuditId] uniqueidentifier NULL,
            [Name] nvarchar(1000) NULL,
            [manufacturer] nvarchar(1000) NULL,
            [modelNumber] nvarchar(1000) NULL,
            [type] nvarchar(1000) NULL,
            [powerMeasurementIncludesHp] bit NULL,
            [stages] int NULL,
            [IsStandby] bit NULL,
            [controlType] nvarchar(1000) NULL,
            [coolingType] nvarchar(1000) NULL,
            [nominalHp] decimal(38, 18) NULL,
            [hasCagiCurve] bit NULL,
            [hasCustomCurve] bit NULL,
            [useCagiCurve] bit NULL,
            [useGenericCurve] bit NULL,
            [useCustomCurve] bit NULL,
            [PowerChannelId] uniqueidentifier NULL,
            [PowerReadingIncludesFanAuxPower] bit NULL,
            [PowerDataFileVolts] decimal(38, 18) NULL,
            [PowerDataFilePowerFactor] decimal(38, 18) NULL,
            [PressureChannelId] uniqueidentifier NULL,
            [DateCreated] datetime2 NULL,
            [Index] int NULL
        );
    IF TYPE_ID(N'dbo.AuditDataFileType') IS NULL
        CREATE TYPE dbo.[AuditDataFileType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [AirAuditId] uniqueidentifier NULL,
            [FileName] nvarchar(1000) NULL,
            [LogStart] datetime2 NULL,
            [LogEnd] datetime2 NULL,
            [SampleRate] int NULL,
            [TotalSamples] int NULL,
            [DateSampleRatePartialHeader] nvarchar(1000) NULL,
            [DateCreated] datetime2 NULL
        );
    IF TYPE_ID(N'dbo.AuditShiftType') IS NULL
        CREATE TYPE dbo.[AuditShiftType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [ShiftNumber] int NULL,
            [HoursPerShift] decimal(38, 18) NULL,
            [DaysPerWeek] decimal(38, 18) NULL,
            [WeeksPerYear] decimal(38, 18) NULL,
            [DateCreated] datetime2 NULL,
            [ShiftSet_Id] uniqueidentifier NULL
        );
    IF TYPE_ID(N'dbo.CompressorMeasurementType') IS NULL
        CREATE TYPE dbo.[CompressorMeasurementType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [CompressorId] uniqueidentifier NULL,
            [Index] int NULL,
            [Name] nvarchar(1000) NULL,
            [PowerMeasurement] decimal(38, 18) NULL,
            [FlowMeasurement] decimal(38, 18) NULL,
            [PressureMeasurement] decimal(38, 18) NULL,
            [IsDefaultMeasurement] bit NULL
        );
    IF TYPE_ID(N'dbo.CompressorSpecsType') IS NULL
        CREATE TYPE dbo.[CompressorSpecsType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [DateCreated] datetime2 NULL,
            [RatedPackage] decimal(38, 18) NULL,
            [RatedFullLoadAirendPower] decimal(38, 18) NULL,
            [MainMotorEfficiency] decimal(38, 18) NULL,
            [AuxPower] decimal(38, 18) NULL,
            [FanMotorEfficiency] decimal(38, 18) NULL,
            [RatedUnloadPower] decimal(38, 18) NULL,
            [RatedUnloadPercent] decimal(38, 18) NULL,
            [RatedFullLoadPressure] decimal(38, 18) NULL,
            [RatedFullLoadCapacity] decimal(38, 18) NULL,
            [BlowDownTime] decimal(38, 18) NULL,
            [MechanicalDelay] decimal(38, 18) NULL,
            [StartsPerHour] int NULL,
            [CycleTimeRequired] decimal(38, 18) NULL,
            [PowerAt25Capacity] decimal(38, 18) NULL,
            [PowerAt50Capacity] decimal(38, 18) NULL,
            [PowerAt75Capacity] decimal(38, 18) NULL,
            [LoadedPercent] decimal(38, 18) NULL,
            [IsKnownRatedPackage] bit NULL,
            [AuditCompressor_Id] uniqueidentifier NULL,
            [AuditCompressor_AirAuditId] uniqueidentifier NULL,
            [SimulatorCagiCompressor_Id] uniqueidentifier NULL,
            [SystemCompressor_Id] uniqueidentifier NULL,
            [SystemCompressor_SimulatorSystemId] uniqueidentifier NULL,
            [Compressor_Id] uniqueidentifier NULL
        );
    IF TYPE_ID(N'dbo.ContactType') IS NULL
        CREATE TYPE dbo.[ContactType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [CustomerId] uniqueidentifier NULL,
            [Name] nvarchar(1000) NULL,
            [PhoneNumber] nvarchar(1000) NULL,
            [Extension] nvarchar(1000) NULL,
            [Email] nvarchar(1000) NULL,
            [Title] nvarchar(1000) NULL,
            [DateCreated] datetime2 NULL
        );
    IF TYPE_ID(N'dbo.DataFileChannelHeaderType') IS NULL
        CREATE TYPE dbo.[DataFileChannelHeaderType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [DataFileChannelId] uniqueidentifier NULL,
            [FileName] nvarchar(1000) NULL,
            [ChannelNumber] int NULL,
            [UnitKey] nvarchar(1000) NULL,
            [Units] nvarchar(1000) NULL,
            [DateCreated] datetime2 NULL,
            [AuditDataFile_Id] uniqueidentifier NULL,
            [AuditDataFile_AirAuditId] uniqueidentifier NULL,
            [ChannelName] nvarchar(1000) NULL
        );
    IF TYPE_ID(N'dbo.LinkedCustomerType') IS NULL
        CREATE TYPE dbo.[LinkedCustomerType] AS TABLE
        (
            [CustomerId] uniqueidentifier NULL,
            [LinkedCustomerId] uniqueidentifier NULL
        );
    IF TYPE_ID(N'dbo.ProjectContactType') IS NULL
        CREATE TYPE dbo.[ProjectContactType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [ProjectId] uniqueidentifier NULL,
            [Name] nvarchar(1000) NULL,
            [PhoneNumber] nvarchar(1000) NULL,
            [Email] nvarchar(1000) NULL,
            [DateCreated] datetime2 NULL
        );
    IF TYPE_ID(N'dbo.SimulatorCagiCompressorType') IS NULL
        CREATE TYPE dbo.[SimulatorCagiCompressorType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [SimulatorBasicComparisonId] uniqueidentifier NULL,
            [OriginalLibraryCompressorId] uniqueidentifier NULL,
            [CompressorIndex] int NULL,
            [Name] nvarchar(1000) NULL,
            [Manufacturer] nvarchar(1000) NULL,
            [ModelNumber] nvarchar(1000) NULL,
            [Type] nvarchar(1000) NULL,
            [CoolingType] nvarchar(1000) NULL,
            [Stages] int NULL,
            [IsSimulated] bit NULL,
            [Color] nvarchar(1000) NULL,
            [LineWidth] int NULL,
            [LoadPressure] decimal(38, 18) NULL,
            [UnloadPressure] decimal(38, 18) NULL,
            [IsOn] bit NULL,
            [ControlType] nvarchar(1000) NULL,
            [NominalHp] decimal(38, 18) NULL,
            [HasCagiDataSheet] bit NULL,
            [PowerMeasurementIncludesHp] bit NULL,
            [InstallationCost] decimal(38, 18) NULL,
            [AnnualMaintenanceCost] decimal(38, 18) NULL,
            [OtherAnnualCost] decimal(38, 18) NULL,
            [ColorOrderIndex] int NULL,
            [HasCagiCurve] bit NULL,
            [HasCustomCurve] bit NULL,
            [UseCagiCurve] bit NULL,
            [UseGenericCurve] bit NULL,
            [UseCustomCurve] bit NULL,
            [DateCreated] datetime2 NULL,
            [Index] int NULL
        );
    IF TYPE_ID(N'dbo.SimulatorCompressorMeasurementType') IS NULL
        CREATE TYPE dbo.[SimulatorCompressorMeasurementType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [CompressorId] uniqueidentifier NULL,
            [Index] int NULL,
            [Name] nvarchar(1000) NULL,
            [PowerMeasurement] decimal(38, 18) NULL,
            [FlowMeasurement] decimal(38, 18) NULL,
            [PressureMeasurement] decimal(38, 18) NULL,
            [IsDefaultMeasurement] bit NULL,
            [SimulatorCagiCompressor_Id] uniqueidentifier NULL,
            [SystemCompressor_Id] uniqueidentifier NULL,
            [SystemCompressor_SimulatorSystemId] uniqueidentifier NULL
        );
    IF TYPE_ID(N'dbo.SimulatorControlType') IS NULL
        CREATE TYPE dbo.[SimulatorControlType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [ControlIndex] int NULL,
            [SimulatorControlComparisonId] uniqueidentifier NULL,
            [CompressorId] uniqueidentifier NULL,
            [Color] nvarchar(1000) NULL,
            [ColorIndex] int NULL,
            [LineWidth] int NULL,
            [Model] nvarchar(1000) NULL,
            [ControlType] nvarchar(1000) NULL,
            [CompressorType] nvarchar(1000) NULL,
            [UnloadPowerPercent] decimal(38, 18) NULL,
            [BlowDownCycleTime] decimal(38, 18) NULL,
            [SystemVolume] decimal(38, 18) NULL,
            [DateCreated] datetime2 NULL
        );
    IF TYPE_ID(N'dbo.SimulatorSystemType') IS NULL
        CREATE TYPE dbo.[SimulatorSystemType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [Index] int NULL,
            [Name] nvarchar(1000) NULL,
            [Description] nvarchar(1000) NULL,
            [SystemVolume] decimal(38, 18) NULL,
            [SequencingMode] nvarchar(1000) NULL,
            [Color] nvarchar(1000) NULL,
            [IsBaseSystem] bit NULL,
            [IsOn] bit NULL,
            [IsLockedAuditSystem] bit NULL,
            [ShiftSetId] uniqueidentifier NULL,
            [DateCreated] datetime2 NULL,
            [SimulatorSystemComparison_Id] uniqueidentifier NULL
        );
    IF TYPE_ID(N'dbo.SystemCompressorType') IS NULL
        CREATE TYPE dbo.[SystemCompressorType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [SimulatorSystemId] uniqueidentifier NULL,
            [Index] int NULL,
            [Name] nvarchar(1000) NULL,
            [Manufacturer] nvarchar(1000) NULL,
            [ModelNumber] nvarchar(1000) NULL,
            [Type] nvarchar(1000) NULL,
            [PowerMeasurementIncludesHp] bit NULL,
            [Stages] int NULL,
            [ControlType] nvarchar(1000) NULL,
            [CoolingType] nvarchar(1000) NULL,
            [NominalHp] decimal(38, 18) NULL,
            [CompressorSpecsId] uniqueidentifier NULL,
            [HasCagiCurve] bit NULL,
            [HasCustomCurve] bit NULL,
            [UseCagiCurve] bit NULL,
            [UseGenericCurve] bit NULL,
            [UseCustomCurve] bit NULL,
            [InstallationCost] decimal(38, 18) NULL,
            [EquipmentCost] decimal(38, 18) NULL,
            [AnnualMaintenanceCost] decimal(38, 18) NULL,
            [OtherAnnualCost] decimal(38, 18) NULL,
            [LoadPressure] decimal(38, 18) NULL,
            [UnloadPressure] decimal(38, 18) NULL,
            [IsOn] bit NULL,
            [IsTrim] bit NULL,
            [DateCreated] datetime2 NULL
        );
    IF TYPE_ID(N'dbo.SystemShiftType') IS NULL
        CREATE TYPE dbo.[SystemShiftType] AS TABLE
        (
            [Id] uniqueidentifier NULL,
            [Index] int NULL,
            [ShiftName] nvarchar(1000) NULL,
            [HoursPerShift] decimal(38, 18) NULL,
            [DaysPerWeek] decimal(38, 18) NULL,
            [WeeksPerYear] decimal(38, 18) NULL,
            [RequiredFlow] decimal(38, 18) NULL,
            [DateCreated] datetime2 NULL,
            [SystemShiftSet_Id] uniqueidentifier NULL
        );
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[AddLocation]
        @name nvarchar(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        DECLARE @id uniqueidentifier = (SELECT TOP 1 [Id] FROM dbo.[Location] WHERE [Name] = @name);
        IF @id IS NULL
        BEGIN
            SET @id = NEWID();
            INSERT INTO dbo.[Location] ([Id], [Name], [RegionId], [DateCreated])
            VALUES (@id, @name, (SELECT TOP 1 [Id] FROM dbo.[Region] WHERE [Name] = N''North America''), SYSUTCDATETIME());
        END
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[AddUserActivity]
        @UserProfileId uniqueidentifier,
        @UserActivityTypeId int,
        @EntityId uniqueidentifier,
        @IsOnline bit
    AS
    BEGIN
        SET NOCOUNT ON;
        INSERT INTO dbo.[UserActivity] ([Id], [UserProfileId], [UserActivityTypeId], [EntityId], [IsOnline], [DateCreated])
        VALUES (NEWID(), @UserProfileId, @UserActivityTypeId, @EntityId, @IsOnline, SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteAuditCompressor]
        @id uniqueidentifier,
        @AirAuditId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[CompressorSpecs] WHERE [AuditCompressor_Id] = @id AND [AuditCompressor_AirAuditId] = @AirAuditId;
        DELETE FROM dbo.[AuditCompressor] WHERE [Id] = @id AND [AirAuditId] = @AirAuditId;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteAuditDataFile]
        @id uniqueidentifier,
        @AirAuditId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[DataFileChannelHeader] WHERE [AuditDataFile_Id] = @id AND [AuditDataFile_AirAuditId] = @AirAuditId;
        DELETE FROM dbo.[AuditDataFile] WHERE [Id] = @id AND [AirAuditId] = @AirAuditId;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteBasicComparison]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[CompressorSpecs] WHERE [SimulatorCagiCompressor_Id] IN (SELECT [Id] FROM dbo.[SimulatorCagiCompressor] WHERE [SimulatorBasicComparisonId] = @id);
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (SELECT [Id] FROM dbo.[SimulatorCagiCompressor] WHERE [SimulatorBasicComparisonId] = @id);
        DELETE FROM dbo.[Simulator] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteBasicCompressor]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[CompressorSpecs] WHERE [SimulatorCagiCompressor_Id] IN (@id);
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (@id);
        DELETE FROM dbo.[SimulatorCagiCompressor] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteBasicSimulatorOutputCompressorPoints]
        @compressorSummaryId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[BasicComparisonOutputCompressorPoint] WHERE [BasicComparisonOutputCompressorSummaryId] = @compressorSummaryId;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteControlsComparison]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[ControlComparisonOutputSummary] WHERE [SimulatorControlComparison_Id] = @id OR [SimulatorId] = @id;
        DELETE FROM dbo.[Simulator] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteControlsComparisonControl]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[SimulatorControl] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteCustomer]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DECLARE @projects TABLE ([Id] uniqueidentifier PRIMARY KEY);
        INSERT INTO @projects SELECT [Id] FROM dbo.[Project] WHERE [CustomerId] = @id;
        DELETE FROM dbo.[DataFileChannelHeader] WHERE [AuditDataFile_AirAuditId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[CompressorSpecs] WHERE [AuditCompressor_AirAuditId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[CompressorSpecs] WHERE [SimulatorCagiCompressor_Id] IN (SELECT c.[Id] FROM dbo.[SimulatorCagiCompressor] AS c JOIN dbo.[Simulator] AS s ON s.[Id] = c.[SimulatorBasicComparisonId] WHERE s.[ProjectId] IN (SELECT [Id] FROM @projects));
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (SELECT c.[Id] FROM dbo.[SimulatorCagiCompressor] AS c JOIN dbo.[Simulator] AS s ON s.[Id] = c.[SimulatorBasicComparisonId] WHERE s.[ProjectId] IN (SELECT [Id] FROM @projects));
        DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT y.[Id] FROM dbo.[SimulatorSystem] AS y JOIN dbo.[Simulator] AS s ON s.[Id] = y.[SimulatorSystemComparison_Id] WHERE s.[ProjectId] IN (SELECT [Id] FROM @projects));
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT y.[Id] FROM dbo.[SimulatorSystem] AS y JOIN dbo.[Simulator] AS s ON s.[Id] = y.[SimulatorSystemComparison_Id] WHERE s.[ProjectId] IN (SELECT [Id] FROM @projects));
        DELETE FROM dbo.[ControlComparisonOutputSummary] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[CalculatorOutput] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[ProjectContact] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[AuditOutputCompressorSummary] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[AuditOutputSystemSummary] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[AuditSystemShift] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[AuditCompressorShift] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[HistogramBar] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[SystemComparisonOutputSystem] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[SystemRangePerformancePoint] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[SystemShiftSummary] WHERE [ProjectId] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[Project] WHERE [Id] IN (SELECT [Id] FROM @projects);
        DELETE FROM dbo.[Contact] WHERE [CustomerId] = @id;
        DELETE FROM dbo.[LinkedCustomer] WHERE [CustomerId] = @id OR [LinkedCustomerId] = @id;
        DELETE FROM dbo.[Customer] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteCustomerContact]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[Contact] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteLibraryCompressor]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[CompressorSpecs] WHERE [Compressor_Id] = @id;
        DELETE FROM dbo.[CompressorMeasurement] WHERE [CompressorId] = @id;
        DELETE FROM dbo.[Compressor] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteProject]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[DataFileChannelHeader] WHERE [AuditDataFile_AirAuditId] IN (@id);
        DELETE FROM dbo.[CompressorSpecs] WHERE [AuditCompressor_AirAuditId] IN (@id);
        DELETE FROM dbo.[CompressorSpecs] WHERE [SimulatorCagiCompressor_Id] IN (SELECT c.[Id] FROM dbo.[SimulatorCagiCompressor] AS c JOIN dbo.[Simulator] AS s ON s.[Id] = c.[SimulatorBasicComparisonId] WHERE s.[ProjectId] IN (@id));
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SimulatorCagiCompressor_Id] IN (SELECT c.[Id] FROM dbo.[SimulatorCagiCompressor] AS c JOIN dbo.[Simulator] AS s ON s.[Id] = c.[SimulatorBasicComparisonId] WHERE s.[ProjectId] IN (@id));
        DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT y.[Id] FROM dbo.[SimulatorSystem] AS y JOIN dbo.[Simulator] AS s ON s.[Id] = y.[SimulatorSystemComparison_Id] WHERE s.[ProjectId] IN (@id));
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT y.[Id] FROM dbo.[SimulatorSystem] AS y JOIN dbo.[Simulator] AS s ON s.[Id] = y.[SimulatorSystemComparison_Id] WHERE s.[ProjectId] IN (@id));
        DELETE FROM dbo.[ControlComparisonOutputSummary] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[CalculatorOutput] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[ProjectContact] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[AuditOutputCompressorSummary] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[AuditOutputSystemSummary] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[AuditSystemShift] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[AuditCompressorShift] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[HistogramBar] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[SystemComparisonOutputSystem] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[SystemRangePerformancePoint] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[SystemShiftSummary] WHERE [ProjectId] IN (@id);
        DELETE FROM dbo.[Project] WHERE [Id] IN (@id);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteProjectUserStatus]
        @projectId uniqueidentifier,
        @userProfileId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[ProjectUserStatus] WHERE [ProjectId] = @projectId AND [UserId] = @userProfileId;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteSimulatorCompressorMeasurement]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteSimulatorSystem]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (@id);
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (@id);
        DELETE FROM dbo.[SimulatorSystem] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteSystemComparison]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT [Id] FROM dbo.[SimulatorSystem] WHERE [SimulatorSystemComparison_Id] = @id);
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT [Id] FROM dbo.[SimulatorSystem] WHERE [SimulatorSystemComparison_Id] = @id);
        DELETE FROM dbo.[Simulator] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteSystemComparisonOutput]
        @projectId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[SystemComparisonOutputSystem] WHERE [ProjectId] = @projectId;
        DELETE FROM dbo.[SystemRangePerformancePoint] WHERE [ProjectId] = @projectId;
        DELETE FROM dbo.[SystemShiftSummary] WHERE [ProjectId] = @projectId;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteSystemCompressor]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_Id] = @id;
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_Id] = @id;
        DELETE FROM dbo.[SystemCompressor] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[DeleteSystemShift]
        @id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[SystemShift] WHERE [Id] = @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[GetCustomerHeaders]
    AS
    BEGIN
        SET NOCOUNT ON;
        SELECT [Id], [Name] FROM dbo.[Customer] ORDER BY [Name];
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[GetCustomerLibraryDetails]
    AS
    BEGIN
        SET NOCOUNT ON;
        SELECT c.[Id], c.[Name], c.[Address] AS [AddressLineOne], c.[City], l.[Name] AS [LocationName], r.[Name] AS [Region],
               c.[PostalCode], c.[Website], c.[PhoneNumber] AS [Phone], fc.[Name] AS [FirstContactName], fc.[Name] AS [PointOfContact],
               fc.[PhoneNumber] AS [PointOfContactPhone], fc.[Email] AS [PointOfContactEmail],
               (SELECT COUNT(*) FROM dbo.[Contact] AS n WHERE n.[CustomerId] = c.[Id]) AS [ContactCount], c.[BelranorAdded]
        FROM dbo.[Customer] AS c
        LEFT JOIN dbo.[Location] AS l ON l.[Id] = c.[LocationId]
        LEFT JOIN dbo.[Region] AS r ON r.[Id] = l.[RegionId]
        OUTER APPLY (SELECT TOP 1 [Name], [PhoneNumber], [Email] FROM dbo.[Contact] WHERE [CustomerId] = c.[Id] ORDER BY [DateCreated]) AS fc
        ORDER BY c.[Name];
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[GetProjectListDetails]
    AS
    BEGIN
        SET NOCOUNT ON;
        SELECT c.[Id], c.[UserProfileId], c.[Name], c.[Address], c.[City], c.[LocationId], l.[Name] AS [LocationName], c.[Country], c.[PostalCode],
               c.[Website], c.[PhoneNumber], c.[BelranorAdded], c.[DateCreated], c.[DateModified],
               p.[Id] AS [ProjectId], p.[Name] AS [ProjectName], p.[DateCreated] AS [ProjectDateCreated], p.[DateModified] AS [ProjectDateModified]
        FROM dbo.[Customer] AS c
        LEFT JOIN dbo.[Location] AS l ON l.[Id] = c.[LocationId]
        LEFT JOIN dbo.[Project] AS p ON p.[CustomerId] = c.[Id]
        ORDER BY c.[Name], p.[Name];
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[GetProjectTypeSummary]
        @projectId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        SELECT
            (SELECT COUNT(*) FROM dbo.[AirAudit] WHERE [Id] = @projectId) AS [AuditCount],
            (SELECT COUNT(*) FROM dbo.[Simulator] WHERE [ProjectId] = @projectId AND [SimulatorTypeId] = 1) AS [ControlComparisonCount],
            (SELECT COUNT(*) FROM dbo.[Simulator] WHERE [ProjectId] = @projectId AND [SimulatorTypeId] = 2) AS [BasicComparisonCount],
            (SELECT COUNT(*) FROM dbo.[Simulator] WHERE [ProjectId] = @projectId AND [SimulatorTypeId] = 3) AS [SystemComparisonCount],
            (SELECT COUNT(*) FROM dbo.[Calculator] WHERE [ProjectId] = @projectId) AS [CalculatorCount];
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[GetProjectsByDistributor]
        @DistributorId int
    AS
    BEGIN
        SET NOCOUNT ON;
        SELECT p.[Id], p.[UserProfileId], p.[CustomerId], p.[Name], p.[DateModified], p.[DateCreated]
        FROM dbo.[Project] AS p
        JOIN dbo.[UserProfile] AS u ON u.[Id] = p.[UserProfileId]
        WHERE u.[DistributorId] = CAST(@DistributorId AS nvarchar(20));
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[GetSharedProjects]
        @objectId nvarchar(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        SELECT p.[Id] AS [ProjectId], p.[Name] AS [ProjectName],
               LTRIM(ISNULL(o.[FirstName], N'''') + N'' '' + ISNULL(o.[LastName], N'''')) AS [SharedBy], s.[StatusDate] AS [SharedDate]
        FROM dbo.[ProjectUserStatus] AS s
        JOIN dbo.[UserProfile] AS u ON u.[Id] = s.[UserId]
        JOIN dbo.[Project] AS p ON p.[Id] = s.[ProjectId]
        JOIN dbo.[UserProfile] AS o ON o.[Id] = p.[UserProfileId]
        WHERE u.[ObjectId] = @objectId AND s.[StatusId] = 1;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[IsProjectOwnedByUser]
        @objectId nvarchar(max),
        @projectId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.[Project] AS p JOIN dbo.[UserProfile] AS u ON u.[Id] = p.[UserProfileId]
                                      WHERE p.[Id] = @projectId AND u.[ObjectId] = @objectId) THEN 1 ELSE 0 END AS bit);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAudit]
        @id uniqueidentifier,
        @ShiftSetId uniqueidentifier,
        @IsSufficientAuditData bit,
        @AnnualHours decimal(38, 18),
        @IsAuditValidForReporting bit
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[AirAudit] WHERE [Id] = @id)
            UPDATE dbo.[AirAudit] SET
                [ShiftSetId] = @ShiftSetId,
                [IsSufficientAuditData] = @IsSufficientAuditData,
                [AnnualHours] = @AnnualHours,
                [IsAuditValidForReporting] = @IsAuditValidForReporting,
                [DateModified] = SYSUTCDATETIME()
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[AirAudit] ([Id], [ShiftSetId], [IsSufficientAuditData], [AnnualHours], [IsAuditValidForReporting], [DateModified], [DateCreated])
            VALUES (@id, @ShiftSetId, @IsSufficientAuditData, @AnnualHours, @IsAuditValidForReporting, SYSUTCDATETIME(), SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditCompressorMeasurements]
        @ProjectId uniqueidentifier,
        @items dbo.[AuditCompressorMeasurementType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[AuditCompressorMeasurement] AS t
        WHERE t.[AuditCompressor_AirAuditId] = @ProjectId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[AuditCompressorMeasurement] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [Index] = s.[Index],
            [CompressorId] = s.[CompressorId],
            [Name] = s.[Name],
            [PowerMeasurement] = s.[PowerMeasurement],
            [FlowMeasurement] = s.[FlowMeasurement],
            [PressureMeasurement] = s.[PressureMeasurement],
            [IsDefaultMeasurement] = s.[IsDefaultMeasurement],
            [AuditCompressor_Id] = s.[AuditCompressor_Id],
            [AuditCompressor_AirAuditId] = s.[AuditCompressor_AirAuditId]
        WHEN NOT MATCHED THEN INSERT ([Id], [Index], [CompressorId], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [AuditCompressor_Id], [AuditCompressor_AirAuditId])
            VALUES (CASE WHEN s.[Id] = ''00000000-0000-0000-0000-000000000000'' THEN NEWID() ELSE s.[Id] END, s.[Index], s.[CompressorId], s.[Name], s.[PowerMeasurement], s.[FlowMeasurement], s.[PressureMeasurement], s.[IsDefaultMeasurement], s.[AuditCompressor_Id], s.[AuditCompressor_AirAuditId]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditCompressorSpecs]
        @ProjectId uniqueidentifier,
        @items dbo.[CompressorSpecsType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[CompressorSpecs] AS t
        WHERE t.[AuditCompressor_AirAuditId] = @ProjectId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[CompressorSpecs] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [DateCreated] = s.[DateCreated],
            [RatedPackage] = s.[RatedPackage],
            [RatedFullLoadAirendPower] = s.[RatedFullLoadAirendPower],
            [MainMotorEfficiency] = s.[MainMotorEfficiency],
            [AuxPower] = s.[AuxPower],
            [FanMotorEfficiency] = s.[FanMotorEfficiency],
            [RatedUnloadPower] = s.[RatedUnloadPower],
            [RatedUnloadPercent] = s.[RatedUnloadPercent],
            [RatedFullLoadPressure] = s.[RatedFullLoadPressure],
            [RatedFullLoadCapacity] = s.[RatedFullLoadCapacity],
            [BlowDownTime] = s.[BlowDownTime],
            [MechanicalDelay] = s.[MechanicalDelay],
            [StartsPerHour] = s.[StartsPerHour],
            [CycleTimeRequired] = s.[CycleTimeRequired],
            [PowerAt25Capacity] = s.[PowerAt25Capacity],
            [PowerAt50Capacity] = s.[PowerAt50Capacity],
            [PowerAt75Capacity] = s.[PowerAt75Capacity],
            [LoadedPercent] = s.[LoadedPercent],
            [IsKnownRatedPackage] = s.[IsKnownRatedPackage],
            [AuditCompressor_Id] = s.[AuditCompressor_Id],
            [AuditCompressor_AirAuditId] = s.[AuditCompressor_AirAuditId],
            [SimulatorCagiCompressor_Id] = s.[SimulatorCagiCompressor_Id],
            [SystemCompressor_Id] = s.[SystemCompressor_Id],
            [SystemCompressor_SimulatorSystemId] = s.[SystemCompressor_SimulatorSystemId],
            [Compressor_Id] = s.[Compressor_Id]
        WHEN NOT MATCHED THEN INSERT ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [AuditCompressor_Id], [AuditCompressor_AirAuditId], [SimulatorCagiCompressor_Id], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [Compressor_Id])
            VALUES (CASE WHEN s.[Id] = ''00000000-0000-0000-0000-000000000000'' THEN NEWID() ELSE s.[Id] END, s.[DateCreated], s.[RatedPackage], s.[RatedFullLoadAirendPower], s.[MainMotorEfficiency], s.[AuxPower], s.[FanMotorEfficiency], s.[RatedUnloadPower], s.[RatedUnloadPercent], s.[RatedFullLoadPressure], s.[RatedFullLoadCapacity], s.[BlowDownTime], s.[MechanicalDelay], s.[StartsPerHour], s.[CycleTimeRequired], s.[PowerAt25Capacity], s.[PowerAt50Capacity], s.[PowerAt75Capacity], s.[LoadedPercent], s.[IsKnownRatedPackage], s.[AuditCompressor_Id], s.[AuditCompressor_AirAuditId], s.[SimulatorCagiCompressor_Id], s.[SystemCompressor_Id], s.[SystemCompressor_SimulatorSystemId], s.[Compressor_Id]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditCompressors]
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
          AND NOT EXISTS (SELECT 1 FROM (SELECT * FROM @items WHERE [Id] <> ''00000000-0000-0000-0000-000000000000'') AS s WHERE t.[Id] = s.[Id] AND t.[AirAuditId] = @ProjectId);
        MERGE dbo.[AuditCompressor] AS t
        USING (SELECT * FROM @items WHERE [Id] <> ''00000000-0000-0000-0000-000000000000'') AS s ON t.[Id] = s.[Id] AND t.[AirAuditId] = @ProjectId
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
            FROM @items WHERE [Id] = ''00000000-0000-0000-0000-000000000000'';
        SELECT [Id], [Index] FROM dbo.[AuditCompressor] WHERE [AirAuditId] = @ProjectId;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditDataFile]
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
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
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
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditDataFileChannel]
        @id uniqueidentifier,
        @ChannelData varbinary(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[AuditDataFileChannel] WHERE [Id] = @id)
            UPDATE dbo.[AuditDataFileChannel] SET
                [ChannelData] = @ChannelData
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[AuditDataFileChannel] ([Id], [ChannelData], [DateCreated])
            VALUES (@id, @ChannelData, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditDataFileChannelHeader]
        @id uniqueidentifier,
        @DataFileChannelId uniqueidentifier,
        @FileName nvarchar(max),
        @ChannelNumber int,
        @UnitKey nvarchar(max),
        @Units nvarchar(max),
        @DataFileId uniqueidentifier,
        @AuditId uniqueidentifier,
        @ChannelName nvarchar(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[DataFileChannelHeader] WHERE [Id] = @id)
            UPDATE dbo.[DataFileChannelHeader] SET
                [DataFileChannelId] = @DataFileChannelId,
                [FileName] = @FileName,
                [ChannelNumber] = @ChannelNumber,
                [UnitKey] = @UnitKey,
                [Units] = @Units,
                [AuditDataFile_Id] = @DataFileId,
                [AuditDataFile_AirAuditId] = @AuditId,
                [ChannelName] = @ChannelName
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[DataFileChannelHeader] ([Id], [DataFileChannelId], [FileName], [ChannelNumber], [UnitKey], [Units], [AuditDataFile_Id], [AuditDataFile_AirAuditId], [ChannelName], [DateCreated])
            VALUES (@id, @DataFileChannelId, @FileName, @ChannelNumber, @UnitKey, @Units, @DataFileId, @AuditId, @ChannelName, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditDataFiles]
        @ProjectId uniqueidentifier,
        @items dbo.[AuditDataFileType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE h FROM dbo.[DataFileChannelHeader] AS h
        WHERE h.[AuditDataFile_AirAuditId] = @ProjectId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = h.[AuditDataFile_Id]);
        DELETE t FROM dbo.[AuditDataFile] AS t
        WHERE t.[AirAuditId] = @ProjectId
          AND NOT EXISTS (SELECT 1 FROM (SELECT * FROM @items WHERE [Id] <> ''00000000-0000-0000-0000-000000000000'') AS s WHERE t.[Id] = s.[Id] AND t.[AirAuditId] = @ProjectId);
        MERGE dbo.[AuditDataFile] AS t
        USING (SELECT * FROM @items WHERE [Id] <> ''00000000-0000-0000-0000-000000000000'') AS s ON t.[Id] = s.[Id] AND t.[AirAuditId] = @ProjectId
        WHEN MATCHED THEN UPDATE SET
            [FileName] = s.[FileName],
            [LogStart] = s.[LogStart],
            [LogEnd] = s.[LogEnd],
            [SampleRate] = s.[SampleRate],
            [TotalSamples] = s.[TotalSamples],
            [DateSampleRatePartialHeader] = s.[DateSampleRatePartialHeader],
            [DateCreated] = s.[DateCreated]
        WHEN NOT MATCHED THEN INSERT ([Id], [AirAuditId], [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated])
            VALUES (s.[Id], @ProjectId, s.[FileName], s.[LogStart], s.[LogEnd], s.[SampleRate], s.[TotalSamples], s.[DateSampleRatePartialHeader], s.[DateCreated]);
        INSERT INTO dbo.[AuditDataFile] ([Id], [AirAuditId], [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated])
            SELECT NEWID(), @ProjectId, [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated]
            FROM @items WHERE [Id] = ''00000000-0000-0000-0000-000000000000'';
        SELECT [Id], [FileName] FROM dbo.[AuditDataFile] WHERE [AirAuditId] = @ProjectId;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditOutputSystemData]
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
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditShift]
        @id uniqueidentifier,
        @ShiftNumber int,
        @HoursPerShift decimal(38, 18),
        @DaysPerWeek decimal(38, 18),
        @WeeksPerYear decimal(38, 18),
        @ShiftSetId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[Shift] WHERE [Id] = @id)
            UPDATE dbo.[Shift] SET
                [ShiftNumber] = @ShiftNumber,
                [HoursPerShift] = @HoursPerShift,
                [DaysPerWeek] = @DaysPerWeek,
                [WeeksPerYear] = @WeeksPerYear,
                [ShiftSet_Id] = @ShiftSetId
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Shift] ([Id], [ShiftNumber], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [ShiftSet_Id], [DateCreated])
            VALUES (@id, @ShiftNumber, @HoursPerShift, @DaysPerWeek, @WeeksPerYear, @ShiftSetId, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditShiftSet]
        @id uniqueidentifier,
        @IsShiftManualOverride bit
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[ShiftSet] WHERE [Id] = @id)
            UPDATE dbo.[ShiftSet] SET
                [IsShiftManualOverride] = @IsShiftManualOverride
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[ShiftSet] ([Id], [IsShiftManualOverride], [DateCreated])
            VALUES (@id, @IsShiftManualOverride, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditShifts]
        @shiftSetId uniqueidentifier,
        @items dbo.[AuditShiftType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[Shift] AS t
        WHERE t.[ShiftSet_Id] = @shiftSetId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[Shift] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [ShiftNumber] = s.[ShiftNumber],
            [HoursPerShift] = s.[HoursPerShift],
            [DaysPerWeek] = s.[DaysPerWeek],
            [WeeksPerYear] = s.[WeeksPerYear],
            [DateCreated] = s.[DateCreated],
            [ShiftSet_Id] = s.[ShiftSet_Id]
        WHEN NOT MATCHED THEN INSERT ([Id], [ShiftNumber], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [DateCreated], [ShiftSet_Id])
            VALUES (CASE WHEN s.[Id] = ''00000000-0000-0000-0000-000000000000'' THEN NEWID() ELSE s.[Id] END, s.[ShiftNumber], s.[HoursPerShift], s.[DaysPerWeek], s.[WeeksPerYear], s.[DateCreated], s.[ShiftSet_Id]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditSite]
        @id uniqueidentifier,
        @city nvarchar(max),
        @elevation decimal(38, 18),
        @averageTemperature decimal(38, 18),
        @averageHumidity decimal(38, 18)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[AuditSite] WHERE [Id] = @id)
            UPDATE dbo.[AuditSite] SET
                [City] = @city,
                [Elevation] = @elevation,
                [AverageTemperature] = @averageTemperature,
                [AverageHumidity] = @averageHumidity
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[AuditSite] ([Id], [City], [Elevation], [AverageTemperature], [AverageHumidity], [DateCreated])
            VALUES (@id, @city, @elevation, @averageTemperature, @averageHumidity, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveAuditUtility]
        @id uniqueidentifier,
        @name nvarchar(max),
        @baseRate decimal(38, 18),
        @demandRate decimal(38, 18)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[AuditUtility] WHERE [Id] = @id)
            UPDATE dbo.[AuditUtility] SET
                [Name] = @name,
                [BaseRate] = @baseRate,
                [DemandRate] = @demandRate
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[AuditUtility] ([Id], [Name], [BaseRate], [DemandRate], [DateCreated])
            VALUES (@id, @name, @baseRate, @demandRate, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveBasicCompressorSpecs]
        @id uniqueidentifier,
        @RatedPackage decimal(38, 18),
        @RatedFullLoadAirendPower decimal(38, 18),
        @MainMotorEfficiency decimal(38, 18),
        @AuxPower decimal(38, 18),
        @FanMotorEfficiency decimal(38, 18),
        @RatedUnloadPower decimal(38, 18),
        @RatedUnloadPercent decimal(38, 18),
        @RatedFullLoadPressure decimal(38, 18),
        @RatedFullLoadCapacity decimal(38, 18),
        @BlowDownTime decimal(38, 18),
        @MechanicalDelay decimal(38, 18),
        @StartsPerHour int,
        @CycleTimeRequired decimal(38, 18),
        @PowerAt25Capacity decimal(38, 18),
        @PowerAt50Capacity decimal(38, 18),
        @PowerAt75Capacity decimal(38, 18),
        @LoadedPercent decimal(38, 18),
        @IsKnownRatedPackage bit,
        @basicCompressorId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[CompressorSpecs] WHERE [Id] = @id)
            UPDATE dbo.[CompressorSpecs] SET
                [RatedPackage] = @RatedPackage,
                [RatedFullLoadAirendPower] = @RatedFullLoadAirendPower,
                [MainMotorEfficiency] = @MainMotorEfficiency,
                [AuxPower] = @AuxPower,
                [FanMotorEfficiency] = @FanMotorEfficiency,
                [RatedUnloadPower] = @RatedUnloadPower,
                [RatedUnloadPercent] = @RatedUnloadPercent,
                [RatedFullLoadPressure] = @RatedFullLoadPressure,
                [RatedFullLoadCapacity] = @RatedFullLoadCapacity,
                [BlowDownTime] = @BlowDownTime,
                [MechanicalDelay] = @MechanicalDelay,
                [StartsPerHour] = @StartsPerHour,
                [CycleTimeRequired] = @CycleTimeRequired,
                [PowerAt25Capacity] = @PowerAt25Capacity,
                [PowerAt50Capacity] = @PowerAt50Capacity,
                [PowerAt75Capacity] = @PowerAt75Capacity,
                [LoadedPercent] = @LoadedPercent,
                [IsKnownRatedPackage] = @IsKnownRatedPackage,
                [SimulatorCagiCompressor_Id] = @basicCompressorId
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[CompressorSpecs] ([Id], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [SimulatorCagiCompressor_Id], [DateCreated])
            VALUES (@id, @RatedPackage, @RatedFullLoadAirendPower, @MainMotorEfficiency, @AuxPower, @FanMotorEfficiency, @RatedUnloadPower, @RatedUnloadPercent, @RatedFullLoadPressure, @RatedFullLoadCapacity, @BlowDownTime, @MechanicalDelay, @StartsPerHour, @CycleTimeRequired, @PowerAt25Capacity, @PowerAt50Capacity, @PowerAt75Capacity, @LoadedPercent, @IsKnownRatedPackage, @basicCompressorId, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveBasicSimulatorCompressorMeasurement]
        @id uniqueidentifier,
        @index int,
        @Name nvarchar(max),
        @PowerMeasurement decimal(38, 18),
        @FlowMeasurement decimal(38, 18),
        @PressureMeasurement decimal(38, 18),
        @IsDefaultMeasurement bit,
        @CompressorId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorCompressorMeasurement] WHERE [Id] = @id)
            UPDATE dbo.[SimulatorCompressorMeasurement] SET
                [Index] = @index,
                [Name] = @Name,
                [PowerMeasurement] = @PowerMeasurement,
                [FlowMeasurement] = @FlowMeasurement,
                [PressureMeasurement] = @PressureMeasurement,
                [IsDefaultMeasurement] = @IsDefaultMeasurement,
                [CompressorId] = @CompressorId,
                [SimulatorCagiCompressor_Id] = @CompressorId
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SimulatorCompressorMeasurement] ([Id], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [CompressorId], [SimulatorCagiCompressor_Id])
            VALUES (@id, @index, @Name, @PowerMeasurement, @FlowMeasurement, @PressureMeasurement, @IsDefaultMeasurement, @CompressorId, @CompressorId);
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveContacts]
        @items dbo.[ContactType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[Contact] AS t
        WHERE t.[CustomerId] IN (SELECT [CustomerId] FROM @items)
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[Contact] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [CustomerId] = s.[CustomerId],
            [Name] = s.[Name],
            [PhoneNumber] = s.[PhoneNumber],
            [Extension] = s.[Extension],
            [Email] = s.[Email],
            [Title] = s.[Title],
            [DateCreated] = s.[DateCreated]
        WHEN NOT MATCHED THEN INSERT ([Id], [CustomerId], [Name], [PhoneNumber], [Extension], [Email], [Title], [DateCreated])
            VALUES (s.[Id], s.[CustomerId], s.[Name], s.[PhoneNumber], s.[Extension], s.[Email], s.[Title], s.[DateCreated]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveCustomer]
        @id uniqueidentifier,
        @UserProfileId uniqueidentifier,
        @Name nvarchar(150),
        @Address nvarchar(150),
        @City nvarchar(100),
        @LocationId uniqueidentifier,
        @Country nvarchar(100),
        @PostalCode nvarchar(25),
        @Website nvarchar(150),
        @PhoneNumber nvarchar(50),
        @BelranorAdded bit
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[Customer] WHERE [Id] = @id)
            UPDATE dbo.[Customer] SET
                [UserProfileId] = @UserProfileId,
                [Name] = @Name,
                [Address] = @Address,
                [City] = @City,
                [LocationId] = @LocationId,
                [Country] = @Country,
                [PostalCode] = @PostalCode,
                [Website] = @Website,
                [PhoneNumber] = @PhoneNumber,
                [BelranorAdded] = @BelranorAdded,
                [DateModified] = SYSUTCDATETIME()
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Customer] ([Id], [UserProfileId], [Name], [Address], [City], [LocationId], [Country], [PostalCode], [Website], [PhoneNumber], [BelranorAdded], [DateModified], [DateCreated])
            VALUES (@id, @UserProfileId, @Name, @Address, @City, @LocationId, @Country, @PostalCode, @Website, @PhoneNumber, @BelranorAdded, SYSUTCDATETIME(), SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveCustomerPlaceholder]
        @UserProfileId uniqueidentifier,
        @customerId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF NOT EXISTS (SELECT 1 FROM dbo.[Customer] WHERE [Id] = @customerId)
            INSERT INTO dbo.[Customer] ([Id], [UserProfileId], [Name], [Address], [City], [Country], [PostalCode], [BelranorAdded], [DateModified], [DateCreated])
            VALUES (@customerId, @UserProfileId, N''Shared Projects'', N'''', N'''', N'''', N'''', 0, ''1753-01-01'', SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveDefaultSettings]
        @Id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF NOT EXISTS (SELECT 1 FROM dbo.[UserSettings] WHERE [Id] = @Id)
            INSERT INTO dbo.[UserSettings] ([Id], [RegionId], [LoadedPercent], [DateCreated])
            VALUES (@Id, (SELECT TOP 1 [Id] FROM dbo.[Region] WHERE [Name] = N''North America''), 80, SYSUTCDATETIME());
        IF NOT EXISTS (SELECT 1 FROM dbo.[UserUnitSettings] WHERE [Id] = @Id)
            INSERT INTO dbo.[UserUnitSettings] ([Id], [DistanceUnitId], [FlowUnitId], [PowerUnitId], [PressureUnitId], [TemperatureUnitId], [VolumeUnitId], [MonetaryUnit], [DateCreated])
            VALUES (@Id, 1, 3, 9, 17, 11, 14, N''$'', SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveLinkedCustomers]
        @items dbo.[LinkedCustomerType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE l FROM dbo.[LinkedCustomer] AS l
        WHERE l.[CustomerId] IN (SELECT [CustomerId] FROM @items)
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[CustomerId] = l.[CustomerId] AND s.[LinkedCustomerId] = l.[LinkedCustomerId]);
        INSERT INTO dbo.[LinkedCustomer] ([CustomerId], [LinkedCustomerId])
            SELECT DISTINCT s.[CustomerId], s.[LinkedCustomerId] FROM @items AS s
            WHERE NOT EXISTS (SELECT 1 FROM dbo.[LinkedCustomer] AS l WHERE l.[CustomerId] = s.[CustomerId] AND l.[LinkedCustomerId] = s.[LinkedCustomerId]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveLocationPlaceholder]
        @Id uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Id] = @Id)
            INSERT INTO dbo.[Location] ([Id], [Name], [RegionId], [DateCreated])
            VALUES (@Id, N'''', (SELECT TOP 1 [Id] FROM dbo.[Region] WHERE [Name] = N''North America''), SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveLogAirPath]
        @path nvarchar(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        UPDATE dbo.[UserSettings] SET [LogAirPath] = @path;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveProject]
        @Id uniqueidentifier,
        @UserProfileId uniqueidentifier,
        @customerId uniqueidentifier,
        @name nvarchar(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[Project] WHERE [Id] = @Id)
            UPDATE dbo.[Project] SET
                [UserProfileId] = @UserProfileId,
                [CustomerId] = @customerId,
                [Name] = @name,
                [DateModified] = SYSUTCDATETIME()
            WHERE [Id] = @Id;
        ELSE
            INSERT INTO dbo.[Project] ([Id], [UserProfileId], [CustomerId], [Name], [DateModified], [DateCreated])
            VALUES (@Id, @UserProfileId, @customerId, @name, SYSUTCDATETIME(), SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveProjectContacts]
        @items dbo.[ProjectContactType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[ProjectContact] AS t
        WHERE t.[ProjectId] IN (SELECT [ProjectId] FROM @items)
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[ProjectContact] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [ProjectId] = s.[ProjectId],
            [Name] = s.[Name],
            [PhoneNumber] = s.[PhoneNumber],
            [Email] = s.[Email],
            [DateCreated] = s.[DateCreated]
        WHEN NOT MATCHED THEN INSERT ([Id], [ProjectId], [Name], [PhoneNumber], [Email], [DateCreated])
            VALUES (s.[Id], s.[ProjectId], s.[Name], s.[PhoneNumber], s.[Email], s.[DateCreated]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveProjectCustomer]
        @Id uniqueidentifier,
        @Name nvarchar(max),
        @Website nvarchar(max),
        @PhoneNumber nvarchar(max),
        @Address nvarchar(max),
        @City nvarchar(max),
        @State nvarchar(max),
        @PostalCode nvarchar(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[ProjectCustomer] WHERE [Id] = @Id)
            UPDATE dbo.[ProjectCustomer] SET
                [Name] = @Name,
                [Website] = @Website,
                [PhoneNumber] = @PhoneNumber,
                [Address] = @Address,
                [City] = @City,
                [State] = @State,
                [PostalCode] = @PostalCode
            WHERE [Id] = @Id;
        ELSE
            INSERT INTO dbo.[ProjectCustomer] ([Id], [Name], [Website], [PhoneNumber], [Address], [City], [State], [PostalCode], [DateCreated])
            VALUES (@Id, @Name, @Website, @PhoneNumber, @Address, @City, @State, @PostalCode, SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveProjectPlaceholder]
        @Id uniqueidentifier,
        @UserProfileId uniqueidentifier,
        @customerId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF NOT EXISTS (SELECT 1 FROM dbo.[Project] WHERE [Id] = @Id)
            INSERT INTO dbo.[Project] ([Id], [UserProfileId], [CustomerId], [Name], [DateModified], [DateCreated])
            VALUES (@Id, @UserProfileId, @customerId, N'''', ''1753-01-01'', SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveProjectUserStatus]
        @projectId uniqueidentifier,
        @userProfileId uniqueidentifier,
        @statusId int
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[ProjectUserStatus] WHERE [ProjectId] = @projectId AND [UserId] = @userProfileId)
            UPDATE dbo.[ProjectUserStatus] SET
                [StatusId] = @statusId,
                [StatusDate] = SYSUTCDATETIME()
            WHERE [ProjectId] = @projectId AND [UserId] = @userProfileId;
        ELSE
            INSERT INTO dbo.[ProjectUserStatus] ([ProjectId], [UserId], [StatusId], [StatusDate])
            VALUES (@projectId, @userProfileId, @statusId, SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSimulator]
        @id uniqueidentifier,
        @projectId uniqueidentifier,
        @simulatorTypeId int,
        @name nvarchar(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[Simulator] WHERE [Id] = @id)
            UPDATE dbo.[Simulator] SET
                [ProjectId] = @projectId,
                [SimulatorTypeId] = @simulatorTypeId,
                [Name] = @name,
                [DateModified] = SYSUTCDATETIME()
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Simulator] ([Id], [ProjectId], [SimulatorTypeId], [Name], [DateModified], [DateCreated])
            VALUES (@id, @projectId, @simulatorTypeId, @name, SYSUTCDATETIME(), SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorBasicComparison]
        @id uniqueidentifier,
        @systemVolume decimal(38, 18),
        @loadPressure decimal(38, 18),
        @unloadPressure decimal(38, 18),
        @averageFlow decimal(38, 18),
        @includeAnnualCost bit,
        @powerCost decimal(38, 18),
        @annualOperatingHours decimal(38, 18)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorBasicComparison] WHERE [Id] = @id)
            UPDATE dbo.[SimulatorBasicComparison] SET
                [SystemVolume] = @systemVolume,
                [LoadPressure] = @loadPressure,
                [UnloadPressure] = @unloadPressure,
                [AverageFlow] = @averageFlow,
                [IncludeAnnualCost] = @includeAnnualCost,
                [PowerCost] = @powerCost,
                [AnnualOperatingHours] = @annualOperatingHours
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SimulatorBasicComparison] ([Id], [SystemVolume], [LoadPressure], [UnloadPressure], [AverageFlow], [IncludeAnnualCost], [PowerCost], [AnnualOperatingHours], [DateCreated])
            VALUES (@id, @systemVolume, @loadPressure, @unloadPressure, @averageFlow, @includeAnnualCost, @powerCost, @annualOperatingHours, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorBasicComparisonCompressor]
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
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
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
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorControl]
        @id uniqueidentifier,
        @controlIndex int,
        @SimulatorControlComparisonId uniqueidentifier,
        @CompressorId uniqueidentifier,
        @Color nvarchar(max),
        @ColorIndex int,
        @LineWidth int,
        @Model nvarchar(max),
        @ControlType nvarchar(max),
        @CompressorType nvarchar(max),
        @UnloadPowerPercent decimal(38, 18),
        @BlowDownCycleTime decimal(38, 18),
        @SystemVolume decimal(38, 18)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorControl] WHERE [Id] = @id)
            UPDATE dbo.[SimulatorControl] SET
                [ControlIndex] = @controlIndex,
                [SimulatorControlComparisonId] = @SimulatorControlComparisonId,
                [CompressorId] = @CompressorId,
                [Color] = @Color,
                [ColorIndex] = @ColorIndex,
                [LineWidth] = @LineWidth,
                [Model] = @Model,
                [ControlType] = @ControlType,
                [CompressorType] = @CompressorType,
                [UnloadPowerPercent] = @UnloadPowerPercent,
                [BlowDownCycleTime] = @BlowDownCycleTime,
                [SystemVolume] = @SystemVolume
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SimulatorControl] ([Id], [ControlIndex], [SimulatorControlComparisonId], [CompressorId], [Color], [ColorIndex], [LineWidth], [Model], [ControlType], [CompressorType], [UnloadPowerPercent], [BlowDownCycleTime], [SystemVolume], [DateCreated])
            VALUES (@id, @controlIndex, @SimulatorControlComparisonId, @CompressorId, @Color, @ColorIndex, @LineWidth, @Model, @ControlType, @CompressorType, @UnloadPowerPercent, @BlowDownCycleTime, @SystemVolume, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorControlComparison]
        @id uniqueidentifier,
        @NominalHp decimal(38, 18),
        @RatedFlow decimal(38, 18),
        @RatedPressure decimal(38, 18),
        @LoadPressure decimal(38, 18),
        @UnloadPressure decimal(38, 18)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorControlComparison] WHERE [Id] = @id)
            UPDATE dbo.[SimulatorControlComparison] SET
                [NominalHp] = @NominalHp,
                [RatedFlow] = @RatedFlow,
                [RatedPressure] = @RatedPressure,
                [LoadPressure] = @LoadPressure,
                [UnloadPressure] = @UnloadPressure
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SimulatorControlComparison] ([Id], [NominalHp], [RatedFlow], [RatedPressure], [LoadPressure], [UnloadPressure], [DateCreated])
            VALUES (@id, @NominalHp, @RatedFlow, @RatedPressure, @LoadPressure, @UnloadPressure, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorSystem]
        @id uniqueidentifier,
        @index int,
        @name nvarchar(max),
        @description nvarchar(max),
        @systemVolume decimal(38, 18),
        @sequencingMode nvarchar(max),
        @color nvarchar(max),
        @isBaseSystem bit,
        @isOn bit,
        @isLockedAuditSystem bit,
        @shiftSetId uniqueidentifier,
        @simulatorSystemComparisonId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorSystem] WHERE [Id] = @id)
            UPDATE dbo.[SimulatorSystem] SET
                [Index] = @index,
                [Name] = @name,
                [Description] = @description,
                [SystemVolume] = @systemVolume,
                [SequencingMode] = @sequencingMode,
                [Color] = @color,
                [IsBaseSystem] = @isBaseSystem,
                [IsOn] = @isOn,
                [IsLockedAuditSystem] = @isLockedAuditSystem,
                [ShiftSetId] = @shiftSetId,
                [SimulatorSystemComparison_Id] = @simulatorSystemComparisonId
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SimulatorSystem] ([Id], [Index], [Name], [Description], [SystemVolume], [SequencingMode], [Color], [IsBaseSystem], [IsOn], [IsLockedAuditSystem], [ShiftSetId], [SimulatorSystemComparison_Id], [DateCreated])
            VALUES (@id, @index, @name, @description, @systemVolume, @sequencingMode, @color, @isBaseSystem, @isOn, @isLockedAuditSystem, @shiftSetId, @simulatorSystemComparisonId, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorSystemComparison]
        @id uniqueidentifier,
        @lifeCycleYears decimal(38, 18)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorSystemComparison] WHERE [Id] = @id)
            UPDATE dbo.[SimulatorSystemComparison] SET
                [LifeCycleYears] = @lifeCycleYears
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SimulatorSystemComparison] ([Id], [LifeCycleYears], [DateCreated])
            VALUES (@id, @lifeCycleYears, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSite]
        @id uniqueidentifier,
        @city nvarchar(max),
        @UserProfileId uniqueidentifier,
        @locationId uniqueidentifier,
        @postalCode nvarchar(max),
        @elevation decimal(38, 18),
        @SummerAmbientTemperature decimal(38, 18),
        @WinterAmbientTemperature decimal(38, 18),
        @averageTemperature decimal(38, 18),
        @SummerRelativeHumidity decimal(38, 18),
        @WinterRelativeHumidity decimal(38, 18),
        @averageHumidity decimal(38, 18),
        @belranorAdded bit,
        @favorite bit
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[Site] WHERE [Id] = @id)
            UPDATE dbo.[Site] SET
                [City] = @city,
                [UserProfileId] = @UserProfileId,
                [LocationId] = @locationId,
                [PostalCode] = @postalCode,
                [Elevation] = @elevation,
                [SummerAmbientTemperature] = @SummerAmbientTemperature,
                [WinterAmbientTemperature] = @WinterAmbientTemperature,
                [AverageTemperature] = @averageTemperature,
                [SummerRelativeHumidity] = @SummerRelativeHumidity,
                [WinterRelativeHumidity] = @WinterRelativeHumidity,
                [AverageHumidity] = @averageHumidity,
                [BelranorAdded] = @belranorAdded,
                [Favorite] = @favorite,
                [DateModified] = SYSUTCDATETIME()
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Site] ([Id], [City], [UserProfileId], [LocationId], [PostalCode], [Elevation], [SummerAmbientTemperature], [WinterAmbientTemperature], [AverageTemperature], [SummerRelativeHumidity], [WinterRelativeHumidity], [AverageHumidity], [BelranorAdded], [Favorite], [DateModified], [DateCreated])
            VALUES (@id, @city, @UserProfileId, @locationId, @postalCode, @elevation, @SummerAmbientTemperature, @WinterAmbientTemperature, @averageTemperature, @SummerRelativeHumidity, @WinterRelativeHumidity, @averageHumidity, @belranorAdded, @favorite, SYSUTCDATETIME(), SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSystemCompressor]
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
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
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
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSystemCompressorSpecs]
        @id uniqueidentifier,
        @RatedPackage decimal(38, 18),
        @RatedFullLoadAirendPower decimal(38, 18),
        @MainMotorEfficiency decimal(38, 18),
        @AuxPower decimal(38, 18),
        @FanMotorEfficiency decimal(38, 18),
        @RatedUnloadPower decimal(38, 18),
        @RatedUnloadPercent decimal(38, 18),
        @RatedFullLoadPressure decimal(38, 18),
        @RatedFullLoadCapacity decimal(38, 18),
        @BlowDownTime decimal(38, 18),
        @MechanicalDelay decimal(38, 18),
        @StartsPerHour int,
        @CycleTimeRequired decimal(38, 18),
        @PowerAt25Capacity decimal(38, 18),
        @PowerAt50Capacity decimal(38, 18),
        @PowerAt75Capacity decimal(38, 18),
        @LoadedPercent decimal(38, 18),
        @IsKnownRatedPackage bit,
        @SystemCompressor_Id uniqueidentifier,
        @SystemCompressor_SimulatorSystemId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[CompressorSpecs] WHERE [Id] = @id)
            UPDATE dbo.[CompressorSpecs] SET
                [RatedPackage] = @RatedPackage,
                [RatedFullLoadAirendPower] = @RatedFullLoadAirendPower,
                [MainMotorEfficiency] = @MainMotorEfficiency,
                [AuxPower] = @AuxPower,
                [FanMotorEfficiency] = @FanMotorEfficiency,
                [RatedUnloadPower] = @RatedUnloadPower,
                [RatedUnloadPercent] = @RatedUnloadPercent,
                [RatedFullLoadPressure] = @RatedFullLoadPressure,
                [RatedFullLoadCapacity] = @RatedFullLoadCapacity,
                [BlowDownTime] = @BlowDownTime,
                [MechanicalDelay] = @MechanicalDelay,
                [StartsPerHour] = @StartsPerHour,
                [CycleTimeRequired] = @CycleTimeRequired,
                [PowerAt25Capacity] = @PowerAt25Capacity,
                [PowerAt50Capacity] = @PowerAt50Capacity,
                [PowerAt75Capacity] = @PowerAt75Capacity,
                [LoadedPercent] = @LoadedPercent,
                [IsKnownRatedPackage] = @IsKnownRatedPackage,
                [SystemCompressor_Id] = @SystemCompressor_Id,
                [SystemCompressor_SimulatorSystemId] = @SystemCompressor_SimulatorSystemId
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[CompressorSpecs] ([Id], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [DateCreated])
            VALUES (@id, @RatedPackage, @RatedFullLoadAirendPower, @MainMotorEfficiency, @AuxPower, @FanMotorEfficiency, @RatedUnloadPower, @RatedUnloadPercent, @RatedFullLoadPressure, @RatedFullLoadCapacity, @BlowDownTime, @MechanicalDelay, @StartsPerHour, @CycleTimeRequired, @PowerAt25Capacity, @PowerAt50Capacity, @PowerAt75Capacity, @LoadedPercent, @IsKnownRatedPackage, @SystemCompressor_Id, @SystemCompressor_SimulatorSystemId, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSystemShift]
        @id uniqueidentifier,
        @index int,
        @shiftName nvarchar(max),
        @hoursPerShift decimal(38, 18),
        @daysPerWeek decimal(38, 18),
        @weeksPerYear decimal(38, 18),
        @requiredFlow decimal(38, 18),
        @shiftSetId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SystemShift] WHERE [Id] = @id)
            UPDATE dbo.[SystemShift] SET
                [Index] = @index,
                [ShiftName] = @shiftName,
                [HoursPerShift] = @hoursPerShift,
                [DaysPerWeek] = @daysPerWeek,
                [WeeksPerYear] = @weeksPerYear,
                [RequiredFlow] = @requiredFlow,
                [SystemShiftSet_Id] = @shiftSetId
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SystemShift] ([Id], [Index], [ShiftName], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [RequiredFlow], [SystemShiftSet_Id], [DateCreated])
            VALUES (@id, @index, @shiftName, @hoursPerShift, @daysPerWeek, @weeksPerYear, @requiredFlow, @shiftSetId, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSystemShiftSet]
        @id uniqueidentifier,
        @isUsingAuditData bit,
        @flowUnitTypeId int
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SystemShiftSet] WHERE [Id] = @id)
            UPDATE dbo.[SystemShiftSet] SET
                [IsUsingAuditData] = @isUsingAuditData,
                [FlowUnitTypeId] = @flowUnitTypeId
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SystemShiftSet] ([Id], [IsUsingAuditData], [FlowUnitTypeId], [DateCreated])
            VALUES (@id, @isUsingAuditData, @flowUnitTypeId, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSystemSimulatorCompressorMeasurement]
        @id uniqueidentifier,
        @index int,
        @Name nvarchar(max),
        @PowerMeasurement decimal(38, 18),
        @FlowMeasurement decimal(38, 18),
        @PressureMeasurement decimal(38, 18),
        @IsDefaultMeasurement bit,
        @SystemCompressor_Id uniqueidentifier,
        @SystemCompressor_SimulatorSystemId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorCompressorMeasurement] WHERE [Id] = @id)
            UPDATE dbo.[SimulatorCompressorMeasurement] SET
                [Index] = @index,
                [Name] = @Name,
                [PowerMeasurement] = @PowerMeasurement,
                [FlowMeasurement] = @FlowMeasurement,
                [PressureMeasurement] = @PressureMeasurement,
                [IsDefaultMeasurement] = @IsDefaultMeasurement,
                [SystemCompressor_Id] = @SystemCompressor_Id,
                [SystemCompressor_SimulatorSystemId] = @SystemCompressor_SimulatorSystemId,
                [CompressorId] = @SystemCompressor_Id
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SimulatorCompressorMeasurement] ([Id], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [CompressorId])
            VALUES (@id, @index, @Name, @PowerMeasurement, @FlowMeasurement, @PressureMeasurement, @IsDefaultMeasurement, @SystemCompressor_Id, @SystemCompressor_SimulatorSystemId, @SystemCompressor_Id);
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSystemSite]
        @id uniqueidentifier,
        @city nvarchar(max),
        @elevation decimal(38, 18),
        @averageTemperature decimal(38, 18),
        @averageHumidity decimal(38, 18)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SystemSite] WHERE [Id] = @id)
            UPDATE dbo.[SystemSite] SET
                [City] = @city,
                [Elevation] = @elevation,
                [AverageTemperature] = @averageTemperature,
                [AverageHumidity] = @averageHumidity
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SystemSite] ([Id], [City], [Elevation], [AverageTemperature], [AverageHumidity], [DateCreated])
            VALUES (@id, @city, @elevation, @averageTemperature, @averageHumidity, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveSystemUtility]
        @id uniqueidentifier,
        @name nvarchar(max),
        @baseRate decimal(38, 18),
        @demandRate decimal(38, 18)
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SystemUtility] WHERE [Id] = @id)
            UPDATE dbo.[SystemUtility] SET
                [Name] = @name,
                [BaseRate] = @baseRate,
                [DemandRate] = @demandRate
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SystemUtility] ([Id], [Name], [BaseRate], [DemandRate], [DateCreated])
            VALUES (@id, @name, @baseRate, @demandRate, SYSUTCDATETIME());
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveUserEntitySyncState]
        @UserProfileId uniqueidentifier,
        @EntityTypeId int,
        @EntityModifiedDate datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[UserEntitySyncState] WHERE [UserProfileId] = @UserProfileId AND [EntityTypeId] = @EntityTypeId)
            UPDATE dbo.[UserEntitySyncState] SET
                [EntityModifiedDate] = @EntityModifiedDate,
                [SyncDate] = SYSUTCDATETIME()
            WHERE [UserProfileId] = @UserProfileId AND [EntityTypeId] = @EntityTypeId;
        ELSE
            INSERT INTO dbo.[UserEntitySyncState] ([UserProfileId], [EntityTypeId], [EntityModifiedDate], [SyncDate])
            VALUES (@UserProfileId, @EntityTypeId, @EntityModifiedDate, SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveUserProfile]
        @ObjectId nvarchar(max),
        @Email nvarchar(max),
        @CompanyName nvarchar(max),
        @DistributorId nvarchar(max),
        @FirstName nvarchar(max),
        @LastName nvarchar(max),
        @Address nvarchar(max),
        @City nvarchar(max),
        @PostalCode nvarchar(max),
        @PhoneNumber nvarchar(max),
        @IsAuthorized bit,
        @RegionId int,
        @DateCreated datetime2,
        @Location nvarchar(max),
        @DateModified datetime2,
        @IsAccountDisabled bit
    AS
    BEGIN
        SET NOCOUNT ON;
        DECLARE @Id uniqueidentifier = (SELECT TOP 1 [Id] FROM dbo.[UserProfile] WHERE [ObjectId] = @ObjectId);
        IF @Id IS NULL SET @Id = NEWID();
        IF @Id = ''00000000-0000-0000-0000-000000000000'' SET @Id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[UserProfile] WHERE [Id] = @Id)
            UPDATE dbo.[UserProfile] SET
                [ObjectId] = @ObjectId,
                [Email] = @Email,
                [CompanyName] = @CompanyName,
                [DistributorId] = @DistributorId,
                [FirstName] = @FirstName,
                [LastName] = @LastName,
                [Address] = @Address,
                [City] = @City,
                [PostalCode] = @PostalCode,
                [PhoneNumber] = @PhoneNumber,
                [IsAuthorized] = @IsAuthorized,
                [RegionId] = @RegionId,
                [DateCreated] = @DateCreated,
                [Location] = @Location,
                [DateModified] = @DateModified,
                [IsAccountDisabled] = @IsAccountDisabled
            WHERE [Id] = @Id;
        ELSE
            INSERT INTO dbo.[UserProfile] ([Id], [ObjectId], [Email], [CompanyName], [DistributorId], [FirstName], [LastName], [Address], [City], [PostalCode], [PhoneNumber], [IsAuthorized], [RegionId], [DateCreated], [Location], [DateModified], [IsAccountDisabled])
            VALUES (@Id, @ObjectId, @Email, @CompanyName, @DistributorId, @FirstName, @LastName, @Address, @City, @PostalCode, @PhoneNumber, @IsAuthorized, @RegionId, @DateCreated, @Location, @DateModified, @IsAccountDisabled);
        SELECT @Id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveUserUnitSettings]
        @Id uniqueidentifier,
        @DistanceUnitId int,
        @FlowUnitId int,
        @PowerUnitId int,
        @TemperatureUnitId int,
        @VolumeUnitId int,
        @PressureUnitId int,
        @MonetaryUnit nvarchar(max),
        @DateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[UserUnitSettings] WHERE [Id] = @Id)
            UPDATE dbo.[UserUnitSettings] SET
                [DistanceUnitId] = @DistanceUnitId,
                [FlowUnitId] = @FlowUnitId,
                [PowerUnitId] = @PowerUnitId,
                [TemperatureUnitId] = @TemperatureUnitId,
                [VolumeUnitId] = @VolumeUnitId,
                [PressureUnitId] = @PressureUnitId,
                [MonetaryUnit] = NULLIF(@MonetaryUnit, N''''),
                [DateCreated] = @DateCreated
            WHERE [Id] = @Id;
        ELSE
            INSERT INTO dbo.[UserUnitSettings] ([Id], [DistanceUnitId], [FlowUnitId], [PowerUnitId], [TemperatureUnitId], [VolumeUnitId], [PressureUnitId], [MonetaryUnit], [DateCreated])
            VALUES (@Id, @DistanceUnitId, @FlowUnitId, @PowerUnitId, @TemperatureUnitId, @VolumeUnitId, @PressureUnitId, NULLIF(@MonetaryUnit, N''''), @DateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SaveViewAirPath]
        @path nvarchar(max)
    AS
    BEGIN
        SET NOCOUNT ON;
        UPDATE dbo.[UserSettings] SET [ViewAirPath] = @path;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[ShareProject]
        @userProfileId uniqueidentifier,
        @projectId uniqueidentifier
    AS
    BEGIN
        SET NOCOUNT ON;
        IF NOT EXISTS (SELECT 1 FROM dbo.[ProjectUserStatus] WHERE [ProjectId] = @projectId AND [UserId] = @userProfileId)
            INSERT INTO dbo.[ProjectUserStatus] ([ProjectId], [UserId], [StatusId], [StatusDate]) VALUES (@projectId, @userProfileId, 1, SYSUTCDATETIME());
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncAudit]
        @id uniqueidentifier,
        @ShiftSetId uniqueidentifier,
        @IsSufficientAuditData bit,
        @AnnualHours decimal(38, 18),
        @IsAuditValidForReporting bit,
        @dateCreated datetime2,
        @dateModified datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[AirAudit] WHERE [Id] = @id)
            UPDATE dbo.[AirAudit] SET
                [ShiftSetId] = @ShiftSetId,
                [IsSufficientAuditData] = @IsSufficientAuditData,
                [AnnualHours] = @AnnualHours,
                [IsAuditValidForReporting] = @IsAuditValidForReporting,
                [DateCreated] = @dateCreated,
                [DateModified] = @dateModified
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[AirAudit] ([Id], [ShiftSetId], [IsSufficientAuditData], [AnnualHours], [IsAuditValidForReporting], [DateCreated], [DateModified])
            VALUES (@id, @ShiftSetId, @IsSufficientAuditData, @AnnualHours, @IsAuditValidForReporting, @dateCreated, @dateModified);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncAuditCompressorMeasurements]
        @ProjectId uniqueidentifier,
        @items dbo.[AuditCompressorMeasurementType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[AuditCompressorMeasurement] AS t
        WHERE t.[AuditCompressor_AirAuditId] = @ProjectId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[AuditCompressorMeasurement] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [Index] = s.[Index],
            [CompressorId] = s.[CompressorId],
            [Name] = s.[Name],
            [PowerMeasurement] = s.[PowerMeasurement],
            [FlowMeasurement] = s.[FlowMeasurement],
            [PressureMeasurement] = s.[PressureMeasurement],
            [IsDefaultMeasurement] = s.[IsDefaultMeasurement],
            [AuditCompressor_Id] = s.[AuditCompressor_Id],
            [AuditCompressor_AirAuditId] = s.[AuditCompressor_AirAuditId]
        WHEN NOT MATCHED THEN INSERT ([Id], [Index], [CompressorId], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [AuditCompressor_Id], [AuditCompressor_AirAuditId])
            VALUES (s.[Id], s.[Index], s.[CompressorId], s.[Name], s.[PowerMeasurement], s.[FlowMeasurement], s.[PressureMeasurement], s.[IsDefaultMeasurement], s.[AuditCompressor_Id], s.[AuditCompressor_AirAuditId]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncAuditDataFiles]
        @ProjectId uniqueidentifier,
        @items dbo.[AuditDataFileType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE h FROM dbo.[DataFileChannelHeader] AS h
        WHERE h.[AuditDataFile_AirAuditId] = @ProjectId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = h.[AuditDataFile_Id]);
        DELETE t FROM dbo.[AuditDataFile] AS t
        WHERE t.[AirAuditId] = @ProjectId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id] AND t.[AirAuditId] = s.[AirAuditId]);
        MERGE dbo.[AuditDataFile] AS t
        USING @items AS s ON t.[Id] = s.[Id] AND t.[AirAuditId] = s.[AirAuditId]
        WHEN MATCHED THEN UPDATE SET
            [FileName] = s.[FileName],
            [LogStart] = s.[LogStart],
            [LogEnd] = s.[LogEnd],
            [SampleRate] = s.[SampleRate],
            [TotalSamples] = s.[TotalSamples],
            [DateSampleRatePartialHeader] = s.[DateSampleRatePartialHeader],
            [DateCreated] = s.[DateCreated]
        WHEN NOT MATCHED THEN INSERT ([Id], [AirAuditId], [FileName], [LogStart], [LogEnd], [SampleRate], [TotalSamples], [DateSampleRatePartialHeader], [DateCreated])
            VALUES (s.[Id], s.[AirAuditId], s.[FileName], s.[LogStart], s.[LogEnd], s.[SampleRate], s.[TotalSamples], s.[DateSampleRatePartialHeader], s.[DateCreated]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncAuditShiftSet]
        @id uniqueidentifier,
        @IsShiftManualOverride bit,
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[ShiftSet] WHERE [Id] = @id)
            UPDATE dbo.[ShiftSet] SET
                [IsShiftManualOverride] = @IsShiftManualOverride,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[ShiftSet] ([Id], [IsShiftManualOverride], [DateCreated])
            VALUES (@id, @IsShiftManualOverride, @dateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncAuditShifts]
        @shiftSetId uniqueidentifier,
        @items dbo.[AuditShiftType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[Shift] AS t
        WHERE t.[ShiftSet_Id] = @shiftSetId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[Shift] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [ShiftNumber] = s.[ShiftNumber],
            [HoursPerShift] = s.[HoursPerShift],
            [DaysPerWeek] = s.[DaysPerWeek],
            [WeeksPerYear] = s.[WeeksPerYear],
            [DateCreated] = s.[DateCreated],
            [ShiftSet_Id] = s.[ShiftSet_Id]
        WHEN NOT MATCHED THEN INSERT ([Id], [ShiftNumber], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [DateCreated], [ShiftSet_Id])
            VALUES (s.[Id], s.[ShiftNumber], s.[HoursPerShift], s.[DaysPerWeek], s.[WeeksPerYear], s.[DateCreated], s.[ShiftSet_Id]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncAuditSite]
        @id uniqueidentifier,
        @city nvarchar(max),
        @elevation decimal(38, 18),
        @averageTemperature decimal(38, 18),
        @averageHumidity decimal(38, 18),
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[AuditSite] WHERE [Id] = @id)
            UPDATE dbo.[AuditSite] SET
                [City] = @city,
                [Elevation] = @elevation,
                [AverageTemperature] = @averageTemperature,
                [AverageHumidity] = @averageHumidity,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[AuditSite] ([Id], [City], [Elevation], [AverageTemperature], [AverageHumidity], [DateCreated])
            VALUES (@id, @city, @elevation, @averageTemperature, @averageHumidity, @dateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncAuditUtility]
        @id uniqueidentifier,
        @name nvarchar(max),
        @baseRate decimal(38, 18),
        @demandRate decimal(38, 18),
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[AuditUtility] WHERE [Id] = @id)
            UPDATE dbo.[AuditUtility] SET
                [Name] = @name,
                [BaseRate] = @baseRate,
                [DemandRate] = @demandRate,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[AuditUtility] ([Id], [Name], [BaseRate], [DemandRate], [DateCreated])
            VALUES (@id, @name, @baseRate, @demandRate, @dateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncBasicComparisonCompressorMeasurements]
        @basicComparisonId uniqueidentifier,
        @items dbo.[SimulatorCompressorMeasurementType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[SimulatorCompressorMeasurement] AS t
        WHERE t.[SimulatorCagiCompressor_Id] IN (SELECT [Id] FROM dbo.[SimulatorCagiCompressor] WHERE [SimulatorBasicComparisonId] = @basicComparisonId)
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[SimulatorCompressorMeasurement] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [CompressorId] = s.[CompressorId],
            [Index] = s.[Index],
            [Name] = s.[Name],
            [PowerMeasurement] = s.[PowerMeasurement],
            [FlowMeasurement] = s.[FlowMeasurement],
            [PressureMeasurement] = s.[PressureMeasurement],
            [IsDefaultMeasurement] = s.[IsDefaultMeasurement],
            [SimulatorCagiCompressor_Id] = s.[SimulatorCagiCompressor_Id],
            [SystemCompressor_Id] = s.[SystemCompressor_Id],
            [SystemCompressor_SimulatorSystemId] = s.[SystemCompressor_SimulatorSystemId]
        WHEN NOT MATCHED THEN INSERT ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [SimulatorCagiCompressor_Id], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId])
            VALUES (s.[Id], s.[CompressorId], s.[Index], s.[Name], s.[PowerMeasurement], s.[FlowMeasurement], s.[PressureMeasurement], s.[IsDefaultMeasurement], s.[SimulatorCagiCompressor_Id], s.[SystemCompressor_Id], s.[SystemCompressor_SimulatorSystemId]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncBasicComparisonCompressorSpecs]
        @basicComparisonId uniqueidentifier,
        @items dbo.[CompressorSpecsType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[CompressorSpecs] AS t
        WHERE t.[SimulatorCagiCompressor_Id] IN (SELECT [Id] FROM dbo.[SimulatorCagiCompressor] WHERE [SimulatorBasicComparisonId] = @basicComparisonId)
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[CompressorSpecs] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [DateCreated] = s.[DateCreated],
            [RatedPackage] = s.[RatedPackage],
            [RatedFullLoadAirendPower] = s.[RatedFullLoadAirendPower],
            [MainMotorEfficiency] = s.[MainMotorEfficiency],
            [AuxPower] = s.[AuxPower],
            [FanMotorEfficiency] = s.[FanMotorEfficiency],
            [RatedUnloadPower] = s.[RatedUnloadPower],
            [RatedUnloadPercent] = s.[RatedUnloadPercent],
            [RatedFullLoadPressure] = s.[RatedFullLoadPressure],
            [RatedFullLoadCapacity] = s.[RatedFullLoadCapacity],
            [BlowDownTime] = s.[BlowDownTime],
            [MechanicalDelay] = s.[MechanicalDelay],
            [StartsPerHour] = s.[StartsPerHour],
            [CycleTimeRequired] = s.[CycleTimeRequired],
            [PowerAt25Capacity] = s.[PowerAt25Capacity],
            [PowerAt50Capacity] = s.[PowerAt50Capacity],
            [PowerAt75Capacity] = s.[PowerAt75Capacity],
            [LoadedPercent] = s.[LoadedPercent],
            [IsKnownRatedPackage] = s.[IsKnownRatedPackage],
            [AuditCompressor_Id] = s.[AuditCompressor_Id],
            [AuditCompressor_AirAuditId] = s.[AuditCompressor_AirAuditId],
            [SimulatorCagiCompressor_Id] = s.[SimulatorCagiCompressor_Id],
            [SystemCompressor_Id] = s.[SystemCompressor_Id],
            [SystemCompressor_SimulatorSystemId] = s.[SystemCompressor_SimulatorSystemId],
            [Compressor_Id] = s.[Compressor_Id]
        WHEN NOT MATCHED THEN INSERT ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [AuditCompressor_Id], [AuditCompressor_AirAuditId], [SimulatorCagiCompressor_Id], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [Compressor_Id])
            VALUES (s.[Id], s.[DateCreated], s.[RatedPackage], s.[RatedFullLoadAirendPower], s.[MainMotorEfficiency], s.[AuxPower], s.[FanMotorEfficiency], s.[RatedUnloadPower], s.[RatedUnloadPercent], s.[RatedFullLoadPressure], s.[RatedFullLoadCapacity], s.[BlowDownTime], s.[MechanicalDelay], s.[StartsPerHour], s.[CycleTimeRequired], s.[PowerAt25Capacity], s.[PowerAt50Capacity], s.[PowerAt75Capacity], s.[LoadedPercent], s.[IsKnownRatedPackage], s.[AuditCompressor_Id], s.[AuditCompressor_AirAuditId], s.[SimulatorCagiCompressor_Id], s.[SystemCompressor_Id], s.[SystemCompressor_SimulatorSystemId], s.[Compressor_Id]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncCompressor]
        @id uniqueidentifier,
        @UserProfileId uniqueidentifier,
        @manufacturer nvarchar(150),
        @modelNumber nvarchar(150),
        @type nvarchar(150),
        @controlType nvarchar(150),
        @hasCagiCurve bit,
        @hasCustomCurve bit,
        @useCagiCurve bit,
        @useGenericCurve bit,
        @useCustomCurve bit,
        @nominalHp decimal(38, 18),
        @hasCagiDataSheet bit,
        @powerMeasurementIncludesHp bit,
        @stages int,
        @belranorAdded bit,
        @dateCreated datetime2,
        @dateModified datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[Compressor] WHERE [Id] = @id)
            UPDATE dbo.[Compressor] SET
                [UserProfileId] = @UserProfileId,
                [Manufacturer] = @manufacturer,
                [ModelNumber] = @modelNumber,
                [Type] = @type,
                [ControlType] = @controlType,
                [HasCagiCurve] = @hasCagiCurve,
                [HasCustomCurve] = @hasCustomCurve,
                [UseCagiCurve] = @useCagiCurve,
                [UseGenericCurve] = @useGenericCurve,
                [UseCustomCurve] = @useCustomCurve,
                [NominalHp] = @nominalHp,
                [HasCagiDataSheet] = @hasCagiDataSheet,
                [PowerMeasurementIncludesHp] = @powerMeasurementIncludesHp,
                [Stages] = @stages,
                [BelranorAdded] = @belranorAdded,
                [DateCreated] = @dateCreated,
                [DateModified] = @dateModified
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Compressor] ([Id], [UserProfileId], [Manufacturer], [ModelNumber], [Type], [ControlType], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [NominalHp], [HasCagiDataSheet], [PowerMeasurementIncludesHp], [Stages], [BelranorAdded], [DateCreated], [DateModified], [Index], [Name])
            VALUES (@id, @UserProfileId, @manufacturer, @modelNumber, @type, @controlType, @hasCagiCurve, @hasCustomCurve, @useCagiCurve, @useGenericCurve, @useCustomCurve, @nominalHp, @hasCagiDataSheet, @powerMeasurementIncludesHp, @stages, @belranorAdded, @dateCreated, @dateModified, 0, N'''');
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncCompressorMeasurements]
        @CompressorId uniqueidentifier,
        @items dbo.[CompressorMeasurementType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[CompressorMeasurement] AS t
        WHERE t.[CompressorId] = @CompressorId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[CompressorMeasurement] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [CompressorId] = s.[CompressorId],
            [Index] = s.[Index],
            [Name] = s.[Name],
            [PowerMeasurement] = s.[PowerMeasurement],
            [FlowMeasurement] = s.[FlowMeasurement],
            [PressureMeasurement] = s.[PressureMeasurement],
            [IsDefaultMeasurement] = s.[IsDefaultMeasurement]
        WHEN NOT MATCHED THEN INSERT ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement])
            VALUES (CASE WHEN s.[Id] = ''00000000-0000-0000-0000-000000000000'' THEN NEWID() ELSE s.[Id] END, @CompressorId, s.[Index], s.[Name], s.[PowerMeasurement], s.[FlowMeasurement], s.[PressureMeasurement], s.[IsDefaultMeasurement]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncCompressorSpecs]
        @CompressorId uniqueidentifier,
        @items dbo.[CompressorSpecsType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[CompressorSpecs] AS t
        WHERE t.[Compressor_Id] = @CompressorId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[CompressorSpecs] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [DateCreated] = s.[DateCreated],
            [RatedPackage] = s.[RatedPackage],
            [RatedFullLoadAirendPower] = s.[RatedFullLoadAirendPower],
            [MainMotorEfficiency] = s.[MainMotorEfficiency],
            [AuxPower] = s.[AuxPower],
            [FanMotorEfficiency] = s.[FanMotorEfficiency],
            [RatedUnloadPower] = s.[RatedUnloadPower],
            [RatedUnloadPercent] = s.[RatedUnloadPercent],
            [RatedFullLoadPressure] = s.[RatedFullLoadPressure],
            [RatedFullLoadCapacity] = s.[RatedFullLoadCapacity],
            [BlowDownTime] = s.[BlowDownTime],
            [MechanicalDelay] = s.[MechanicalDelay],
            [StartsPerHour] = s.[StartsPerHour],
            [CycleTimeRequired] = s.[CycleTimeRequired],
            [PowerAt25Capacity] = s.[PowerAt25Capacity],
            [PowerAt50Capacity] = s.[PowerAt50Capacity],
            [PowerAt75Capacity] = s.[PowerAt75Capacity],
            [LoadedPercent] = s.[LoadedPercent],
            [IsKnownRatedPackage] = s.[IsKnownRatedPackage],
            [AuditCompressor_Id] = s.[AuditCompressor_Id],
            [AuditCompressor_AirAuditId] = s.[AuditCompressor_AirAuditId],
            [SimulatorCagiCompressor_Id] = s.[SimulatorCagiCompressor_Id],
            [SystemCompressor_Id] = s.[SystemCompressor_Id],
            [SystemCompressor_SimulatorSystemId] = s.[SystemCompressor_SimulatorSystemId],
            [Compressor_Id] = s.[Compressor_Id]
        WHEN NOT MATCHED THEN INSERT ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [AuditCompressor_Id], [AuditCompressor_AirAuditId], [SimulatorCagiCompressor_Id], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [Compressor_Id])
            VALUES (s.[Id], s.[DateCreated], s.[RatedPackage], s.[RatedFullLoadAirendPower], s.[MainMotorEfficiency], s.[AuxPower], s.[FanMotorEfficiency], s.[RatedUnloadPower], s.[RatedUnloadPercent], s.[RatedFullLoadPressure], s.[RatedFullLoadCapacity], s.[BlowDownTime], s.[MechanicalDelay], s.[StartsPerHour], s.[CycleTimeRequired], s.[PowerAt25Capacity], s.[PowerAt50Capacity], s.[PowerAt75Capacity], s.[LoadedPercent], s.[IsKnownRatedPackage], s.[AuditCompressor_Id], s.[AuditCompressor_AirAuditId], s.[SimulatorCagiCompressor_Id], s.[SystemCompressor_Id], s.[SystemCompressor_SimulatorSystemId], s.[Compressor_Id]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncContacts]
        @customerId uniqueidentifier,
        @items dbo.[ContactType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[Contact] AS t
        WHERE t.[CustomerId] = @customerId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[Contact] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [CustomerId] = s.[CustomerId],
            [Name] = s.[Name],
            [PhoneNumber] = s.[PhoneNumber],
            [Extension] = s.[Extension],
            [Email] = s.[Email],
            [Title] = s.[Title],
            [DateCreated] = s.[DateCreated]
        WHEN NOT MATCHED THEN INSERT ([Id], [CustomerId], [Name], [PhoneNumber], [Extension], [Email], [Title], [DateCreated])
            VALUES (s.[Id], s.[CustomerId], s.[Name], s.[PhoneNumber], s.[Extension], s.[Email], s.[Title], s.[DateCreated]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncCustomer]
        @id uniqueidentifier,
        @UserProfileId uniqueidentifier,
        @Name nvarchar(150),
        @Address nvarchar(150),
        @City nvarchar(100),
        @LocationId uniqueidentifier,
        @Country nvarchar(100),
        @PostalCode nvarchar(25),
        @Website nvarchar(150),
        @PhoneNumber nvarchar(50),
        @BelranorAdded bit,
        @dateCreated datetime2,
        @dateModified datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[Customer] WHERE [Id] = @id)
            UPDATE dbo.[Customer] SET
                [UserProfileId] = @UserProfileId,
                [Name] = @Name,
                [Address] = @Address,
                [City] = @City,
                [LocationId] = @LocationId,
                [Country] = @Country,
                [PostalCode] = @PostalCode,
                [Website] = @Website,
                [PhoneNumber] = @PhoneNumber,
                [BelranorAdded] = @BelranorAdded,
                [DateCreated] = @dateCreated,
                [DateModified] = @dateModified
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Customer] ([Id], [UserProfileId], [Name], [Address], [City], [LocationId], [Country], [PostalCode], [Website], [PhoneNumber], [BelranorAdded], [DateCreated], [DateModified])
            VALUES (@id, @UserProfileId, @Name, @Address, @City, @LocationId, @Country, @PostalCode, @Website, @PhoneNumber, @BelranorAdded, @dateCreated, @dateModified);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncDataFileChannelHeaders]
        @ProjectId uniqueidentifier,
        @items dbo.[DataFileChannelHeaderType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[DataFileChannelHeader] AS t
        WHERE t.[AuditDataFile_AirAuditId] = @ProjectId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[DataFileChannelHeader] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [DataFileChannelId] = s.[DataFileChannelId],
            [FileName] = s.[FileName],
            [ChannelNumber] = s.[ChannelNumber],
            [UnitKey] = s.[UnitKey],
            [Units] = s.[Units],
            [DateCreated] = s.[DateCreated],
            [AuditDataFile_Id] = s.[AuditDataFile_Id],
            [AuditDataFile_AirAuditId] = s.[AuditDataFile_AirAuditId],
            [ChannelName] = s.[ChannelName]
        WHEN NOT MATCHED THEN INSERT ([Id], [DataFileChannelId], [FileName], [ChannelNumber], [UnitKey], [Units], [DateCreated], [AuditDataFile_Id], [AuditDataFile_AirAuditId], [ChannelName])
            VALUES (s.[Id], s.[DataFileChannelId], s.[FileName], s.[ChannelNumber], s.[UnitKey], s.[Units], s.[DateCreated], s.[AuditDataFile_Id], s.[AuditDataFile_AirAuditId], s.[ChannelName]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncProject]
        @id uniqueidentifier,
        @UserProfileId uniqueidentifier,
        @CustomerId uniqueidentifier,
        @Name nvarchar(max),
        @dateCreated datetime2,
        @dateModified datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[Project] WHERE [Id] = @id)
            UPDATE dbo.[Project] SET
                [UserProfileId] = @UserProfileId,
                [CustomerId] = @CustomerId,
                [Name] = @Name,
                [DateCreated] = @dateCreated,
                [DateModified] = @dateModified
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Project] ([Id], [UserProfileId], [CustomerId], [Name], [DateCreated], [DateModified])
            VALUES (@id, @UserProfileId, @CustomerId, @Name, @dateCreated, @dateModified);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncProjectCustomer]
        @id uniqueidentifier,
        @Name nvarchar(max),
        @Website nvarchar(max),
        @PhoneNumber nvarchar(max),
        @Address nvarchar(max),
        @City nvarchar(max),
        @State nvarchar(max),
        @PostalCode nvarchar(max),
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[ProjectCustomer] WHERE [Id] = @id)
            UPDATE dbo.[ProjectCustomer] SET
                [Name] = @Name,
                [Website] = @Website,
                [PhoneNumber] = @PhoneNumber,
                [Address] = @Address,
                [City] = @City,
                [State] = @State,
                [PostalCode] = @PostalCode,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[ProjectCustomer] ([Id], [Name], [Website], [PhoneNumber], [Address], [City], [State], [PostalCode], [DateCreated])
            VALUES (@id, @Name, @Website, @PhoneNumber, @Address, @City, @State, @PostalCode, @dateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSimulator]
        @id uniqueidentifier,
        @projectId uniqueidentifier,
        @simulatorTypeId int,
        @name nvarchar(max),
        @dateCreated datetime2,
        @dateModified datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[Simulator] WHERE [Id] = @id)
            UPDATE dbo.[Simulator] SET
                [ProjectId] = @projectId,
                [SimulatorTypeId] = @simulatorTypeId,
                [Name] = @name,
                [DateCreated] = @dateCreated,
                [DateModified] = @dateModified
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Simulator] ([Id], [ProjectId], [SimulatorTypeId], [Name], [DateCreated], [DateModified])
            VALUES (@id, @projectId, @simulatorTypeId, @name, @dateCreated, @dateModified);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorBasicComparison]
        @Id uniqueidentifier,
        @SystemVolume decimal(38, 18),
        @LoadPressure decimal(38, 18),
        @UnloadPressure decimal(38, 18),
        @AverageFlow decimal(38, 18),
        @IncludeAnnualCost bit,
        @PowerCost decimal(38, 18),
        @AnnualOperatingHours decimal(38, 18),
        @DateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorBasicComparison] WHERE [Id] = @Id)
            UPDATE dbo.[SimulatorBasicComparison] SET
                [SystemVolume] = @SystemVolume,
                [LoadPressure] = @LoadPressure,
                [UnloadPressure] = @UnloadPressure,
                [AverageFlow] = @AverageFlow,
                [IncludeAnnualCost] = @IncludeAnnualCost,
                [PowerCost] = @PowerCost,
                [AnnualOperatingHours] = @AnnualOperatingHours,
                [DateCreated] = @DateCreated
            WHERE [Id] = @Id;
        ELSE
            INSERT INTO dbo.[SimulatorBasicComparison] ([Id], [SystemVolume], [LoadPressure], [UnloadPressure], [AverageFlow], [IncludeAnnualCost], [PowerCost], [AnnualOperatingHours], [DateCreated])
            VALUES (@Id, @SystemVolume, @LoadPressure, @UnloadPressure, @AverageFlow, @IncludeAnnualCost, @PowerCost, @AnnualOperatingHours, @DateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorCagiCompressors]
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
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorControlComparison]
        @Id uniqueidentifier,
        @NominalHp decimal(38, 18),
        @RatedFlow decimal(38, 18),
        @RatedPressure decimal(38, 18),
        @LoadPressure decimal(38, 18),
        @UnloadPressure decimal(38, 18),
        @DateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorControlComparison] WHERE [Id] = @Id)
            UPDATE dbo.[SimulatorControlComparison] SET
                [NominalHp] = @NominalHp,
                [RatedFlow] = @RatedFlow,
                [RatedPressure] = @RatedPressure,
                [LoadPressure] = @LoadPressure,
                [UnloadPressure] = @UnloadPressure,
                [DateCreated] = @DateCreated
            WHERE [Id] = @Id;
        ELSE
            INSERT INTO dbo.[SimulatorControlComparison] ([Id], [NominalHp], [RatedFlow], [RatedPressure], [LoadPressure], [UnloadPressure], [DateCreated])
            VALUES (@Id, @NominalHp, @RatedFlow, @RatedPressure, @LoadPressure, @UnloadPressure, @DateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorControls]
        @controlComparisonId uniqueidentifier,
        @items dbo.[SimulatorControlType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[SimulatorControl] AS t
        WHERE t.[SimulatorControlComparisonId] = @controlComparisonId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[SimulatorControl] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [ControlIndex] = s.[ControlIndex],
            [SimulatorControlComparisonId] = s.[SimulatorControlComparisonId],
            [CompressorId] = s.[CompressorId],
            [Color] = s.[Color],
            [ColorIndex] = s.[ColorIndex],
            [LineWidth] = s.[LineWidth],
            [Model] = s.[Model],
            [ControlType] = s.[ControlType],
            [CompressorType] = s.[CompressorType],
            [UnloadPowerPercent] = s.[UnloadPowerPercent],
            [BlowDownCycleTime] = s.[BlowDownCycleTime],
            [SystemVolume] = s.[SystemVolume],
            [DateCreated] = s.[DateCreated]
        WHEN NOT MATCHED THEN INSERT ([Id], [ControlIndex], [SimulatorControlComparisonId], [CompressorId], [Color], [ColorIndex], [LineWidth], [Model], [ControlType], [CompressorType], [UnloadPowerPercent], [BlowDownCycleTime], [SystemVolume], [DateCreated])
            VALUES (s.[Id], s.[ControlIndex], s.[SimulatorControlComparisonId], s.[CompressorId], s.[Color], s.[ColorIndex], s.[LineWidth], s.[Model], s.[ControlType], s.[CompressorType], s.[UnloadPowerPercent], s.[BlowDownCycleTime], s.[SystemVolume], s.[DateCreated]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorSystemComparison]
        @id uniqueidentifier,
        @lifeCycleYears decimal(38, 18),
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF @id = ''00000000-0000-0000-0000-000000000000'' SET @id = NEWID();
        IF EXISTS (SELECT 1 FROM dbo.[SimulatorSystemComparison] WHERE [Id] = @id)
            UPDATE dbo.[SimulatorSystemComparison] SET
                [LifeCycleYears] = @lifeCycleYears,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SimulatorSystemComparison] ([Id], [LifeCycleYears], [DateCreated])
            VALUES (@id, @lifeCycleYears, @dateCreated);
        SELECT @id;
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSimulatorSystems]
        @simulatorId uniqueidentifier,
        @items dbo.[SimulatorSystemType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE FROM dbo.[CompressorSpecs] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT x.[Id] FROM dbo.[SimulatorSystem] AS x WHERE x.[SimulatorSystemComparison_Id] = @simulatorId AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = x.[Id]));
        DELETE FROM dbo.[SimulatorCompressorMeasurement] WHERE [SystemCompressor_SimulatorSystemId] IN (SELECT x.[Id] FROM dbo.[SimulatorSystem] AS x WHERE x.[SimulatorSystemComparison_Id] = @simulatorId AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[Id] = x.[Id]));
        DELETE t FROM dbo.[SimulatorSystem] AS t
        WHERE t.[SimulatorSystemComparison_Id] = @simulatorId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[SimulatorSystem] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [Index] = s.[Index],
            [Name] = s.[Name],
            [Description] = s.[Description],
            [SystemVolume] = s.[SystemVolume],
            [SequencingMode] = s.[SequencingMode],
            [Color] = s.[Color],
            [IsBaseSystem] = s.[IsBaseSystem],
            [IsOn] = s.[IsOn],
            [IsLockedAuditSystem] = s.[IsLockedAuditSystem],
            [ShiftSetId] = s.[ShiftSetId],
            [DateCreated] = s.[DateCreated],
            [SimulatorSystemComparison_Id] = s.[SimulatorSystemComparison_Id]
        WHEN NOT MATCHED THEN INSERT ([Id], [Index], [Name], [Description], [SystemVolume], [SequencingMode], [Color], [IsBaseSystem], [IsOn], [IsLockedAuditSystem], [ShiftSetId], [DateCreated], [SimulatorSystemComparison_Id])
            VALUES (s.[Id], s.[Index], s.[Name], s.[Description], s.[SystemVolume], s.[SequencingMode], s.[Color], s.[IsBaseSystem], s.[IsOn], s.[IsLockedAuditSystem], s.[ShiftSetId], s.[DateCreated], s.[SimulatorSystemComparison_Id]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSite]
        @id uniqueidentifier,
        @city nvarchar(max),
        @UserProfileId uniqueidentifier,
        @locationId uniqueidentifier,
        @postalCode nvarchar(max),
        @elevation decimal(38, 18),
        @SummerAmbientTemperature decimal(38, 18),
        @WinterAmbientTemperature decimal(38, 18),
        @averageTemperature decimal(38, 18),
        @SummerRelativeHumidity decimal(38, 18),
        @WinterRelativeHumidity decimal(38, 18),
        @averageHumidity decimal(38, 18),
        @belranorAdded bit,
        @favorite bit,
        @dateCreated datetime2,
        @dateModified datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[Site] WHERE [Id] = @id)
            UPDATE dbo.[Site] SET
                [City] = @city,
                [UserProfileId] = @UserProfileId,
                [LocationId] = @locationId,
                [PostalCode] = @postalCode,
                [Elevation] = @elevation,
                [SummerAmbientTemperature] = @SummerAmbientTemperature,
                [WinterAmbientTemperature] = @WinterAmbientTemperature,
                [AverageTemperature] = @averageTemperature,
                [SummerRelativeHumidity] = @SummerRelativeHumidity,
                [WinterRelativeHumidity] = @WinterRelativeHumidity,
                [AverageHumidity] = @averageHumidity,
                [BelranorAdded] = @belranorAdded,
                [Favorite] = @favorite,
                [DateCreated] = @dateCreated,
                [DateModified] = @dateModified
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Site] ([Id], [City], [UserProfileId], [LocationId], [PostalCode], [Elevation], [SummerAmbientTemperature], [WinterAmbientTemperature], [AverageTemperature], [SummerRelativeHumidity], [WinterRelativeHumidity], [AverageHumidity], [BelranorAdded], [Favorite], [DateCreated], [DateModified])
            VALUES (@id, @city, @UserProfileId, @locationId, @postalCode, @elevation, @SummerAmbientTemperature, @WinterAmbientTemperature, @averageTemperature, @SummerRelativeHumidity, @WinterRelativeHumidity, @averageHumidity, @belranorAdded, @favorite, @dateCreated, @dateModified);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSystemCompressorMeasurements]
        @systemId uniqueidentifier,
        @items dbo.[SimulatorCompressorMeasurementType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[SimulatorCompressorMeasurement] AS t
        WHERE t.[SystemCompressor_SimulatorSystemId] = @systemId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[SimulatorCompressorMeasurement] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [CompressorId] = s.[CompressorId],
            [Index] = s.[Index],
            [Name] = s.[Name],
            [PowerMeasurement] = s.[PowerMeasurement],
            [FlowMeasurement] = s.[FlowMeasurement],
            [PressureMeasurement] = s.[PressureMeasurement],
            [IsDefaultMeasurement] = s.[IsDefaultMeasurement],
            [SimulatorCagiCompressor_Id] = s.[SimulatorCagiCompressor_Id],
            [SystemCompressor_Id] = s.[SystemCompressor_Id],
            [SystemCompressor_SimulatorSystemId] = s.[SystemCompressor_SimulatorSystemId]
        WHEN NOT MATCHED THEN INSERT ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement], [SimulatorCagiCompressor_Id], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId])
            VALUES (s.[Id], s.[CompressorId], s.[Index], s.[Name], s.[PowerMeasurement], s.[FlowMeasurement], s.[PressureMeasurement], s.[IsDefaultMeasurement], s.[SimulatorCagiCompressor_Id], s.[SystemCompressor_Id], s.[SystemCompressor_SimulatorSystemId]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSystemCompressorSpecs]
        @SystemId uniqueidentifier,
        @items dbo.[CompressorSpecsType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[CompressorSpecs] AS t
        WHERE t.[SystemCompressor_SimulatorSystemId] = @SystemId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[CompressorSpecs] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [DateCreated] = s.[DateCreated],
            [RatedPackage] = s.[RatedPackage],
            [RatedFullLoadAirendPower] = s.[RatedFullLoadAirendPower],
            [MainMotorEfficiency] = s.[MainMotorEfficiency],
            [AuxPower] = s.[AuxPower],
            [FanMotorEfficiency] = s.[FanMotorEfficiency],
            [RatedUnloadPower] = s.[RatedUnloadPower],
            [RatedUnloadPercent] = s.[RatedUnloadPercent],
            [RatedFullLoadPressure] = s.[RatedFullLoadPressure],
            [RatedFullLoadCapacity] = s.[RatedFullLoadCapacity],
            [BlowDownTime] = s.[BlowDownTime],
            [MechanicalDelay] = s.[MechanicalDelay],
            [StartsPerHour] = s.[StartsPerHour],
            [CycleTimeRequired] = s.[CycleTimeRequired],
            [PowerAt25Capacity] = s.[PowerAt25Capacity],
            [PowerAt50Capacity] = s.[PowerAt50Capacity],
            [PowerAt75Capacity] = s.[PowerAt75Capacity],
            [LoadedPercent] = s.[LoadedPercent],
            [IsKnownRatedPackage] = s.[IsKnownRatedPackage],
            [AuditCompressor_Id] = s.[AuditCompressor_Id],
            [AuditCompressor_AirAuditId] = s.[AuditCompressor_AirAuditId],
            [SimulatorCagiCompressor_Id] = s.[SimulatorCagiCompressor_Id],
            [SystemCompressor_Id] = s.[SystemCompressor_Id],
            [SystemCompressor_SimulatorSystemId] = s.[SystemCompressor_SimulatorSystemId],
            [Compressor_Id] = s.[Compressor_Id]
        WHEN NOT MATCHED THEN INSERT ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [AuditCompressor_Id], [AuditCompressor_AirAuditId], [SimulatorCagiCompressor_Id], [SystemCompressor_Id], [SystemCompressor_SimulatorSystemId], [Compressor_Id])
            VALUES (s.[Id], s.[DateCreated], s.[RatedPackage], s.[RatedFullLoadAirendPower], s.[MainMotorEfficiency], s.[AuxPower], s.[FanMotorEfficiency], s.[RatedUnloadPower], s.[RatedUnloadPercent], s.[RatedFullLoadPressure], s.[RatedFullLoadCapacity], s.[BlowDownTime], s.[MechanicalDelay], s.[StartsPerHour], s.[CycleTimeRequired], s.[PowerAt25Capacity], s.[PowerAt50Capacity], s.[PowerAt75Capacity], s.[LoadedPercent], s.[IsKnownRatedPackage], s.[AuditCompressor_Id], s.[AuditCompressor_AirAuditId], s.[SimulatorCagiCompressor_Id], s.[SystemCompressor_Id], s.[SystemCompressor_SimulatorSystemId], s.[Compressor_Id]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSystemCompressors]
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
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSystemShiftSet]
        @id uniqueidentifier,
        @IsUsingAuditData bit,
        @FlowUnitTypeId int,
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[SystemShiftSet] WHERE [Id] = @id)
            UPDATE dbo.[SystemShiftSet] SET
                [IsUsingAuditData] = @IsUsingAuditData,
                [FlowUnitTypeId] = @FlowUnitTypeId,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SystemShiftSet] ([Id], [IsUsingAuditData], [FlowUnitTypeId], [DateCreated])
            VALUES (@id, @IsUsingAuditData, @FlowUnitTypeId, @dateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSystemShifts]
        @systemId uniqueidentifier,
        @items dbo.[SystemShiftType] READONLY
    AS
    BEGIN
        SET NOCOUNT ON;
        DELETE t FROM dbo.[SystemShift] AS t
        WHERE t.[SystemShiftSet_Id] = @systemId
          AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE t.[Id] = s.[Id]);
        MERGE dbo.[SystemShift] AS t
        USING @items AS s ON t.[Id] = s.[Id]
        WHEN MATCHED THEN UPDATE SET
            [Index] = s.[Index],
            [ShiftName] = s.[ShiftName],
            [HoursPerShift] = s.[HoursPerShift],
            [DaysPerWeek] = s.[DaysPerWeek],
            [WeeksPerYear] = s.[WeeksPerYear],
            [RequiredFlow] = s.[RequiredFlow],
            [DateCreated] = s.[DateCreated],
            [SystemShiftSet_Id] = s.[SystemShiftSet_Id]
        WHEN NOT MATCHED THEN INSERT ([Id], [Index], [ShiftName], [HoursPerShift], [DaysPerWeek], [WeeksPerYear], [RequiredFlow], [DateCreated], [SystemShiftSet_Id])
            VALUES (s.[Id], s.[Index], s.[ShiftName], s.[HoursPerShift], s.[DaysPerWeek], s.[WeeksPerYear], s.[RequiredFlow], s.[DateCreated], s.[SystemShiftSet_Id]);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSystemSite]
        @id uniqueidentifier,
        @city nvarchar(max),
        @elevation decimal(38, 18),
        @averageTemperature decimal(38, 18),
        @averageHumidity decimal(38, 18),
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[SystemSite] WHERE [Id] = @id)
            UPDATE dbo.[SystemSite] SET
                [City] = @city,
                [Elevation] = @elevation,
                [AverageTemperature] = @averageTemperature,
                [AverageHumidity] = @averageHumidity,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SystemSite] ([Id], [City], [Elevation], [AverageTemperature], [AverageHumidity], [DateCreated])
            VALUES (@id, @city, @elevation, @averageTemperature, @averageHumidity, @dateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncSystemUtility]
        @id uniqueidentifier,
        @name nvarchar(max),
        @baseRate decimal(38, 18),
        @demandRate decimal(38, 18),
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[SystemUtility] WHERE [Id] = @id)
            UPDATE dbo.[SystemUtility] SET
                [Name] = @name,
                [BaseRate] = @baseRate,
                [DemandRate] = @demandRate,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[SystemUtility] ([Id], [Name], [BaseRate], [DemandRate], [DateCreated])
            VALUES (@id, @name, @baseRate, @demandRate, @dateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncUserActivity]
        @id uniqueidentifier,
        @UserProfileId uniqueidentifier,
        @UserActivityTypeId int,
        @EntityId uniqueidentifier,
        @IsOnline bit,
        @dateCreated datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[UserActivity] WHERE [Id] = @id)
            UPDATE dbo.[UserActivity] SET
                [UserProfileId] = @UserProfileId,
                [UserActivityTypeId] = @UserActivityTypeId,
                [EntityId] = @EntityId,
                [IsOnline] = @IsOnline,
                [DateCreated] = @dateCreated
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[UserActivity] ([Id], [UserProfileId], [UserActivityTypeId], [EntityId], [IsOnline], [DateCreated])
            VALUES (@id, @UserProfileId, @UserActivityTypeId, @EntityId, @IsOnline, @dateCreated);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncUserProfile]
        @Id uniqueidentifier,
        @ObjectId nvarchar(max),
        @Email nvarchar(max),
        @CompanyName nvarchar(max),
        @DistributorId nvarchar(max),
        @FirstName nvarchar(max),
        @LastName nvarchar(max),
        @Address nvarchar(max),
        @City nvarchar(max),
        @PostalCode nvarchar(max),
        @PhoneNumber nvarchar(max),
        @IsAuthorized bit,
        @RegionId int,
        @DateCreated datetime2,
        @Location nvarchar(max),
        @DateModified datetime2,
        @IsAccountDisabled bit
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[UserProfile] WHERE [Id] = @Id)
            UPDATE dbo.[UserProfile] SET
                [ObjectId] = @ObjectId,
                [Email] = @Email,
                [CompanyName] = @CompanyName,
                [DistributorId] = @DistributorId,
                [FirstName] = @FirstName,
                [LastName] = @LastName,
                [Address] = @Address,
                [City] = @City,
                [PostalCode] = @PostalCode,
                [PhoneNumber] = @PhoneNumber,
                [IsAuthorized] = @IsAuthorized,
                [RegionId] = @RegionId,
                [DateCreated] = @DateCreated,
                [Location] = @Location,
                [DateModified] = @DateModified,
                [IsAccountDisabled] = @IsAccountDisabled
            WHERE [Id] = @Id;
        ELSE
            INSERT INTO dbo.[UserProfile] ([Id], [ObjectId], [Email], [CompanyName], [DistributorId], [FirstName], [LastName], [Address], [City], [PostalCode], [PhoneNumber], [IsAuthorized], [RegionId], [DateCreated], [Location], [DateModified], [IsAccountDisabled])
            VALUES (@Id, @ObjectId, @Email, @CompanyName, @DistributorId, @FirstName, @LastName, @Address, @City, @PostalCode, @PhoneNumber, @IsAuthorized, @RegionId, @DateCreated, @Location, @DateModified, @IsAccountDisabled);
    END');
    EXEC(N'CREATE OR ALTER PROCEDURE dbo.[SyncUtility]
        @id uniqueidentifier,
        @UserProfileId uniqueidentifier,
        @locationId uniqueidentifier,
        @name nvarchar(max),
        @city nvarchar(max),
        @baseRate decimal(38, 18),
        @demandRate decimal(38, 18),
        @contactName nvarchar(max),
        @contactEmail nvarchar(max),
        @contactAddress nvarchar(max),
        @contactZip nvarchar(max),
        @contactPhone nvarchar(max),
        @contactWebsite nvarchar(max),
        @belranorAdded bit,
        @favorite bit,
        @dateCreated datetime2,
        @dateModified datetime2
    AS
    BEGIN
        SET NOCOUNT ON;
        IF EXISTS (SELECT 1 FROM dbo.[Utility] WHERE [Id] = @id)
            UPDATE dbo.[Utility] SET
                [UserProfileId] = @UserProfileId,
                [Name] = @name,
                [City] = @city,
                [BaseRate] = @baseRate,
                [DemandRate] = @demandRate,
                [ContactName] = @contactName,
                [ContactEmail] = @contactEmail,
                [ContactAddress] = @contactAddress,
                [ContactZip] = @contactZip,
                [ContactPhone] = @contactPhone,
                [ContactWebsite] = @contactWebsite,
                [BelranorAdded] = @belranorAdded,
                [Favorite] = @favorite,
                [DateCreated] = @dateCreated,
                [DateModified] = @dateModified
            WHERE [Id] = @id;
        ELSE
            INSERT INTO dbo.[Utility] ([Id], [UserProfileId], [Name], [City], [BaseRate], [DemandRate], [ContactName], [ContactEmail], [ContactAddress], [ContactZip], [ContactPhone], [ContactWebsite], [BelranorAdded], [Favorite], [DateCreated], [DateModified])
            VALUES (@id, @UserProfileId, @name, @city, @baseRate, @demandRate, @contactName, @contactEmail, @contactAddress, @contactZip, @contactPhone, @contactWebsite, @belranorAdded, @favorite, @dateCreated, @dateModified);
        IF @locationId IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.[UtilityLocation] WHERE [Utility_Id] = @id AND [Location_Id] = @locationId)
            INSERT INTO dbo.[UtilityLocation] ([Utility_Id], [Location_Id]) VALUES (@id, @locationId);
    END');
END
