-- Version step of simplifySpecs: a basic comparison's compressor finds its specs through CompressorSpecs.SimulatorCagiCompressor_Id.
IF COL_LENGTH(N'dbo.SimulatorCagiCompressor', N'CompressorSpecsId') IS NOT NULL
   AND NOT EXISTS (SELECT 1 FROM sys.foreign_key_columns WHERE parent_object_id = OBJECT_ID(N'dbo.SimulatorCagiCompressor') AND parent_column_id = COLUMNPROPERTY(OBJECT_ID(N'dbo.SimulatorCagiCompressor'), N'CompressorSpecsId', N'ColumnId'))
   AND NOT EXISTS (SELECT 1 FROM sys.index_columns WHERE object_id = OBJECT_ID(N'dbo.SimulatorCagiCompressor') AND column_id = COLUMNPROPERTY(OBJECT_ID(N'dbo.SimulatorCagiCompressor'), N'CompressorSpecsId', N'ColumnId'))
    ALTER TABLE dbo.[SimulatorCagiCompressor] DROP COLUMN [CompressorSpecsId];
