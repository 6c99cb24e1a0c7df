-- Library compressors of the account, each with its specs and the three curve points the code reads.
IF NOT EXISTS (SELECT 1 FROM dbo.[Compressor] WHERE [Id] = '3285D7E4-D04E-53C6-A7FE-FE37A99BC6B8')
BEGIN
    INSERT INTO dbo.[Compressor] ([Id], [UserProfileId], [Index], [Manufacturer], [ModelNumber], [Type], [ControlType], [CoolingType], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [NominalHp], [BelranorAdded], [HasCagiDataSheet], [PowerMeasurementIncludesHp], [Stages], [Name], [DateModified], [DateCreated])
    VALUES ('3285D7E4-D04E-53C6-A7FE-FE37A99BC6B8', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', 0, N'Quincy', N'DEMO-50LU', N'Single Stage Lubricated Rotary Screw', N'Load/Unload', N'Air', 1, 0, 1, 0, 0, 50, 1, 1, 0, 1, N'Demo 50 Load/Unload', SYSUTCDATETIME(), SYSUTCDATETIME());
    INSERT INTO dbo.[CompressorSpecs] ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [Compressor_Id])
    VALUES ('A3B23942-EA1A-5178-900C-2A73B3712FBC', SYSUTCDATETIME(), 46.5, 41.9, 95, 2, 90, 11.6, 25, 125, 220, 40, 3, 6, 0, 20.9, 28.8, 37.2, 100, 1, '3285D7E4-D04E-53C6-A7FE-FE37A99BC6B8');
    INSERT INTO dbo.[CompressorMeasurement] ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement])
    VALUES ('2C3549D0-1FF7-5E0C-B325-F60EF6F59EEF', '3285D7E4-D04E-53C6-A7FE-FE37A99BC6B8', 0, N'Full Load', 46.5, 220, 125, 1),
           ('F17B8F2B-CE62-5A15-AD6F-137D1A8D7D81', '3285D7E4-D04E-53C6-A7FE-FE37A99BC6B8', 1, N'Unload (Zero Flow)', 11.6, 0, 125, 1),
           ('9DEE215D-3A7F-5931-852A-716A5C05564F', '3285D7E4-D04E-53C6-A7FE-FE37A99BC6B8', 2, N'Minimum Flow', 20.9, 55, 125, 1);
END
IF NOT EXISTS (SELECT 1 FROM dbo.[Compressor] WHERE [Id] = '67A3AEEB-77EB-5669-9F5F-E1254FD6F0EB')
BEGIN
    INSERT INTO dbo.[Compressor] ([Id], [UserProfileId], [Index], [Manufacturer], [ModelNumber], [Type], [ControlType], [CoolingType], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [NominalHp], [BelranorAdded], [HasCagiDataSheet], [PowerMeasurementIncludesHp], [Stages], [Name], [DateModified], [DateCreated])
    VALUES ('67A3AEEB-77EB-5669-9F5F-E1254FD6F0EB', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', 0, N'Kaeser', N'DEMO-100IM', N'Single Stage Lubricated Rotary Screw', N'Inlet Modulation With Blow Down', N'Air', 1, 0, 1, 0, 0, 100, 1, 1, 0, 1, N'Demo 100 Modulation', SYSUTCDATETIME(), SYSUTCDATETIME());
    INSERT INTO dbo.[CompressorSpecs] ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [Compressor_Id])
    VALUES ('1D09D9D0-1C22-5A6A-ABAA-D8027C3FC5DF', SYSUTCDATETIME(), 89.0, 80.1, 95, 2, 90, 22.2, 25, 125, 450, 40, 3, 6, 0, 40.1, 55.2, 71.2, 100, 1, '67A3AEEB-77EB-5669-9F5F-E1254FD6F0EB');
    INSERT INTO dbo.[CompressorMeasurement] ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement])
    VALUES ('621FE3A0-B1E5-5D30-9A19-2A523C4DA6C8', '67A3AEEB-77EB-5669-9F5F-E1254FD6F0EB', 0, N'Full Load', 89.0, 450, 125, 1),
           ('D0344DF2-DC59-5158-A808-E8E095429F20', '67A3AEEB-77EB-5669-9F5F-E1254FD6F0EB', 1, N'Unload (Zero Flow)', 22.2, 0, 125, 1),
           ('B8A27BD6-63D5-558F-88F1-6DB104E410C0', '67A3AEEB-77EB-5669-9F5F-E1254FD6F0EB', 2, N'Minimum Flow', 40.1, 112.5, 125, 1);
END
IF NOT EXISTS (SELECT 1 FROM dbo.[Compressor] WHERE [Id] = '77D03D68-2967-59D5-9F4A-125D8585B076')
BEGIN
    INSERT INTO dbo.[Compressor] ([Id], [UserProfileId], [Index], [Manufacturer], [ModelNumber], [Type], [ControlType], [CoolingType], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [NominalHp], [BelranorAdded], [HasCagiDataSheet], [PowerMeasurementIncludesHp], [Stages], [Name], [DateModified], [DateCreated])
    VALUES ('77D03D68-2967-59D5-9F4A-125D8585B076', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', 0, N'Atlas Copco', N'DEMO-200TS', N'Two Stage Lubricated Rotary Screw', N'Load/Unload', N'Air', 1, 0, 1, 0, 0, 200, 1, 1, 0, 1, N'Demo 200 Two Stage', SYSUTCDATETIME(), SYSUTCDATETIME());
    INSERT INTO dbo.[CompressorSpecs] ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [Compressor_Id])
    VALUES ('3DDA57D4-28D4-59FC-AC29-294C4A0E25A5', SYSUTCDATETIME(), 165.0, 148.5, 95, 2, 90, 41.2, 25, 125, 1000, 40, 3, 6, 0, 74.2, 102.3, 132.0, 100, 1, '77D03D68-2967-59D5-9F4A-125D8585B076');
    INSERT INTO dbo.[CompressorMeasurement] ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement])
    VALUES ('91BCB02F-79DF-55B8-B659-D7E46020A9B7', '77D03D68-2967-59D5-9F4A-125D8585B076', 0, N'Full Load', 165.0, 1000, 125, 1),
           ('BE72CA96-3B5C-5463-9FB0-41079532E3DA', '77D03D68-2967-59D5-9F4A-125D8585B076', 1, N'Unload (Zero Flow)', 41.2, 0, 125, 1),
           ('820A9A62-C6D4-5797-9440-B719000F5994', '77D03D68-2967-59D5-9F4A-125D8585B076', 2, N'Minimum Flow', 74.2, 250, 125, 1);
END
