CREATE OR ALTER PROCEDURE dbo.[SaveViewAirPath]
    @path nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.[UserSettings] SET [ViewAirPath] = @path;
END
