-- Locations are matched on Name, so a location added by the user under the same name is kept.
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Alabama')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('E906696C-8CBB-559E-8BFB-9D7A8A623318', N'Alabama', N'AL', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'California')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('7677D3E2-95E7-599D-AAF5-056354B15A7A', N'California', N'CA', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Illinois')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('02D91ED5-1A19-5E92-870E-842E7AEBD989', N'Illinois', N'IL', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Michigan')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('E3DE61B1-FCC5-59C8-A1FD-B6723BEF12B0', N'Michigan', N'MI', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'New York')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('5BFF9E81-3F33-55F7-8BA6-3AB4C3B5EE67', N'New York', N'NY', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Ohio')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('561819A6-A68B-5061-B450-F85244584ACE', N'Ohio', N'OH', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Pennsylvania')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('6B7F652A-0528-5B04-B066-08E31C6608DA', N'Pennsylvania', N'PA', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Texas')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('CE96AD7C-4E23-5139-BBF9-BED772E788AB', N'Texas', N'TX', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Ontario')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('1B8A989D-B7EF-5506-91F7-B9C5F79C8D57', N'Ontario', N'ON', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Quebec')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('FC356E0A-CD49-52BA-89FA-CC4066BD776C', N'Quebec', N'QC', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Mexico')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('1BE98EEE-99C9-5616-9495-2EFE633AB71E', N'Mexico', N'MX', 1, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Brazil')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('6BFF33E6-5D69-5109-B064-BEB3F3E1FCDC', N'Brazil', N'BR', 2, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Germany')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('8905520D-F408-59BB-8C70-96260E5BEFE3', N'Germany', N'DE', 3, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'United Kingdom')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('F7E504A2-BF0C-5A0C-ACA3-1E5DD6F7EAE2', N'United Kingdom', N'GB', 3, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'China')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('33EB6B5D-9260-5BC0-AA49-D225E6A93A8A', N'China', N'CN', 4, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'India')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('5C040C90-C758-5E75-9E61-224100F9B6FB', N'India', N'IN', 4, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'South Africa')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('2191A439-EF90-57C7-BADB-6F0E061037E5', N'South Africa', N'ZA', 5, SYSUTCDATETIME());
IF NOT EXISTS (SELECT 1 FROM dbo.[Location] WHERE [Name] = N'Australia')
    INSERT INTO dbo.[Location] ([Id], [Name], [Abbreviation], [RegionId], [DateCreated]) VALUES ('AC629A72-84D9-5875-99B2-81FB69EED63F', N'Australia', N'AU', 6, SYSUTCDATETIME());
