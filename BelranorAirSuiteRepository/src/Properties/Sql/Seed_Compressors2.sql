-- Variable speed library compressors of the account, added with version 1.3.0.
IF NOT EXISTS (SELECT 1 FROM dbo.[Compressor] WHERE [Id] = '120AD539-B06F-5ED5-B7B1-D952F53AEBB9')
BEGIN
    INSERT INTO dbo.[Compressor] ([Id], [UserProfileId], [Index], [Manufacturer], [ModelNumber], [Type], [ControlType], [CoolingType], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [NominalHp], [BelranorAdded], [HasCagiDataSheet], [PowerMeasurementIncludesHp], [Stages], [Name], [DateModified], [DateCreated])
    VALUES ('120AD539-B06F-5ED5-B7B1-D952F53AEBB9', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', 0, N'Gardner Denver', N'DEMO-50VSD', N'Single Stage Lubricated Rotary Screw', N'Variable Speed Drive', N'Air', 1, 0, 1, 0, 0, 50, 1, 1, 0, 1, N'Demo 50 VSD', SYSUTCDATETIME(), SYSUTCDATETIME());
    INSERT INTO dbo.[CompressorSpecs] ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [Compressor_Id])
    VALUES ('307C3836-0091-585E-B143-978D51363FE1', SYSUTCDATETIME(), 47.0, 42.3, 95, 2, 90, 11.8, 25, 125, 215, 40, 3, 6, 0, 21.2, 29.1, 37.6, 100, 1, '120AD539-B06F-5ED5-B7B1-D952F53AEBB9');
    INSERT INTO dbo.[CompressorMeasurement] ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement])
    VALUES ('D79E834B-B6EA-5409-AAD6-5150DEC00E75', '120AD539-B06F-5ED5-B7B1-D952F53AEBB9', 0, N'Full Load', 47.0, 215, 125, 1),
           ('24C88C34-05AA-5775-85AB-BCD43FB1F210', '120AD539-B06F-5ED5-B7B1-D952F53AEBB9', 1, N'Unload (Zero Flow)', 11.8, 0, 125, 1),
           ('57114926-7D7E-5455-8E61-5A51C578EAA2', '120AD539-B06F-5ED5-B7B1-D952F53AEBB9', 2, N'Minimum Flow', 21.2, 53.75, 125, 1);
END
IF NOT EXISTS (SELECT 1 FROM dbo.[Compressor] WHERE [Id] = '3E6DC83F-D4D2-52A6-9BD4-D848D5C1FD20')
BEGIN
    INSERT INTO dbo.[Compressor] ([Id], [UserProfileId], [Index], [Manufacturer], [ModelNumber], [Type], [ControlType], [CoolingType], [HasCagiCurve], [HasCustomCurve], [UseCagiCurve], [UseGenericCurve], [UseCustomCurve], [NominalHp], [BelranorAdded], [HasCagiDataSheet], [PowerMeasurementIncludesHp], [Stages], [Name], [DateModified], [DateCreated])
    VALUES ('3E6DC83F-D4D2-52A6-9BD4-D848D5C1FD20', '7176EA37-1B16-E811-9E1B-5CF37088D7FB', 0, N'Ingersoll Rand', N'DEMO-150VSD', N'Oil Free Rotary Screw', N'Variable Speed Drive', N'Air', 1, 0, 1, 0, 0, 150, 1, 1, 0, 1, N'Demo 150 VSD', SYSUTCDATETIME(), SYSUTCDATETIME());
    INSERT INTO dbo.[CompressorSpecs] ([Id], [DateCreated], [RatedPackage], [RatedFullLoadAirendPower], [MainMotorEfficiency], [AuxPower], [FanMotorEfficiency], [RatedUnloadPower], [RatedUnloadPercent], [RatedFullLoadPressure], [RatedFullLoadCapacity], [BlowDownTime], [MechanicalDelay], [StartsPerHour], [CycleTimeRequired], [PowerAt25Capacity], [PowerAt50Capacity], [PowerAt75Capacity], [LoadedPercent], [IsKnownRatedPackage], [Compressor_Id])
    VALUES ('7656D1B9-389E-505E-A6EB-A81380A3B7C2', SYSUTCDATETIME(), 128.0, 115.2, 95, 2, 90, 32.0, 25, 125, 640, 40, 3, 6, 0, 57.6, 79.4, 102.4, 100, 1, '3E6DC83F-D4D2-52A6-9BD4-D848D5C1FD20');
    INSERT INTO dbo.[CompressorMeasurement] ([Id], [CompressorId], [Index], [Name], [PowerMeasurement], [FlowMeasurement], [PressureMeasurement], [IsDefaultMeasurement])
    VALUES ('7A482B4C-E4D2-5F96-9626-F11F7D422684', '3E6DC83F-D4D2-52A6-9BD4-D848D5C1FD20', 0, N'Full Load', 128.0, 640, 125, 1),
           ('DCA18EFD-1824-58FA-984D-6CE89ED2B699', '3E6DC83F-D4D2-52A6-9BD4-D848D5C1FD20', 1, N'Unload (Zero Flow)', 32.0, 0, 125, 1),
           ('D4982F91-BD53-55B0-82A4-6B9A815DA32A', '3E6DC83F-D4D2-52A6-9BD4-D848D5C1FD20', 2, N'Minimum Flow', 57.6, 160, 125, 1);
END
