CREATE OR ALTER PROCEDURE dbo.[SyncSimulator]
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
END
