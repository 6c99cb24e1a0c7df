CREATE OR ALTER PROCEDURE dbo.[SaveLogAirPath]
    @path nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.[UserSettings] SET [LogAirPath] = @path;
END
