CREATE OR ALTER PROCEDURE dbo.[SaveUserUnitSettings]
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
            [MonetaryUnit] = NULLIF(@MonetaryUnit, N''),
            [DateCreated] = @DateCreated
        WHERE [Id] = @Id;
    ELSE
        INSERT INTO dbo.[UserUnitSettings] ([Id], [DistanceUnitId], [FlowUnitId], [PowerUnitId], [TemperatureUnitId], [VolumeUnitId], [PressureUnitId], [MonetaryUnit], [DateCreated])
        VALUES (@Id, @DistanceUnitId, @FlowUnitId, @PowerUnitId, @TemperatureUnitId, @VolumeUnitId, @PressureUnitId, NULLIF(@MonetaryUnit, N''), @DateCreated);
END
