CREATE OR ALTER PROCEDURE dbo.[SaveSimulatorSystem]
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
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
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
END
