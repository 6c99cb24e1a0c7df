-- Channels saved before ChannelName existed are named after their number.
UPDATE dbo.[DataFileChannelHeader]
SET [ChannelName] = N'Channel ' + CAST([ChannelNumber] AS nvarchar(10))
WHERE [ChannelName] IS NULL;
