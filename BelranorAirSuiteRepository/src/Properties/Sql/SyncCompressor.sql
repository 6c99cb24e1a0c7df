CREATE OR ALTER PROCEDURE dbo.[SyncCompressor]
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
        VALUES (@id, @UserProfileId, @manufacturer, @modelNumber, @type, @controlType, @hasCagiCurve, @hasCustomCurve, @useCagiCurve, @useGenericCurve, @useCustomCurve, @nominalHp, @hasCagiDataSheet, @powerMeasurementIncludesHp, @stages, @belranorAdded, @dateCreated, @dateModified, 0, N'');
END
