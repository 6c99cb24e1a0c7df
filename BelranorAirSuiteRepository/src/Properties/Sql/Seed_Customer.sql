-- The demo customer that the demo project belongs to, with one contact.
IF NOT EXISTS (SELECT 1 FROM dbo.[Customer] WHERE [Id] = 'B580F278-92F6-57DE-9519-D0C4CD85E444')
    INSERT INTO dbo.[Customer] ([Id], [UserProfileId], [Name], [Address], [City], [LocationId], [Country], [PostalCode], [Website], [PhoneNumber], [BelranorAdded], [DateModified], [DateCreated])
    VALUES ('B580F278-92F6-57DE-9519-D0C4CD85E444', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', N'AirSuite Demo Customer', N'100 Main Street', N'Cleveland', (SELECT TOP 1 [Id] FROM dbo.[Location] WHERE [Name] = N'Ohio'), N'United States', N'44101', N'www.example.com', N'555-0100', 1, SYSUTCDATETIME(), SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Contact] WHERE [Id] = '54BCD880-4D47-5921-85D2-335AC9078EC4')
    INSERT INTO dbo.[Contact] ([Id], [CustomerId], [Name], [PhoneNumber], [Email], [Title], [DateCreated])
    VALUES ('54BCD880-4D47-5921-85D2-335AC9078EC4', 'B580F278-92F6-57DE-9519-D0C4CD85E444', N'Plant Manager', N'555-0101', N'plant@example.com', N'Plant Manager', SYSUTCDATETIME());
