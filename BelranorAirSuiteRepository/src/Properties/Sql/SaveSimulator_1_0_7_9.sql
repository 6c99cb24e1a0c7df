CREATE OR ALTER PROCEDURE dbo.[SaveSimulator]
    @id uniqueidentifier,
    @projectId uniqueidentifier,
    @simulatorTypeId int,
    @name nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    IF @id = '00000000-0000-0000-0000-000000000000' SET @id = NEWID();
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
END
