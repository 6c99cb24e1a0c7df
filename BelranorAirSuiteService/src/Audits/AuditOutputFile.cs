/*
 * Writes a header line and then one row per sample index, each row holding one value from every
 * channel in FlowChannels order. The header is the partial header given at construction followed
 * by each channel's units, joined by commas. The file name is chosen so that no existing file is
 * overwritten. Channels must be added to FlowChannels before WriteOutputFlow is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Service.Audits
{
    /// <summary>
    /// Writes one flow output .dat file in the same "15,"-row layout that the Belranor processor
    /// reads.
    /// </summary>
    public class AuditOutputFile
    {
        private readonly string _partialHeader;
        private readonly string _outputPath;
        private readonly int _totalFiles;

        public AuditOutputFile(string partialHeader, string outputPath, int fileNumber, int totalFiles)
        {
            // Path.Combine with a single argument returns that argument unchanged.
            _outputPath = Path.Combine(outputPath);
            _totalFiles = totalFiles;
            _partialHeader = partialHeader;
            FileNumber = fileNumber;
            FlowChannels = new List<IAuditOutputChannel>();
        }

        public int FileNumber { get; set; }
        public IList<IAuditOutputChannel> FlowChannels { get; }

        public void WriteOutputFlow()
        {
            // Max throws if FlowChannels is empty, so at least one channel is required. The row
            // count follows the longest channel.
            var totalRows = FlowChannels.Select(x => x.DataPoints.Count).Max();
            var fileName = GetFileName();

            if (!Directory.Exists(_outputPath))
            {
                Directory.CreateDirectory(_outputPath);
            }

            var channelNames = string.Join(",", FlowChannels.Select(x => x.ChannelUnits));

            var header = _partialHeader + channelNames;

            using (var sw = new StreamWriter(fileName))
            {
                sw.WriteLine(header);

                for (var dataRow = 0; dataRow < totalRows; dataRow++)
                {
                    // A channel shorter than the longest one supplies GetValueOrDefault for each
                    // index it lacks.
                    var values = FlowChannels.Select(x => x.GetValueOrDefault(dataRow));
                    var line = string.Join(",", values);

                    // The "15," prefix marks each row as data for the Belranor processor.
                    var text = "15," + line;
                    sw.WriteLine(text);
                }
            }
        }

        private string GetFileName()
        {
            // With 3 files, file 2 is named "AirSuiteFlow 2 of 3". A single file is named just
            // "AirSuiteFlow".
            var name = _totalFiles > 1
                ? $"AirSuiteFlow {FileNumber} of {_totalFiles}"
                : "AirSuiteFlow";

            var fullName = Path.Combine(_outputPath, name + ".dat");

            if (!File.Exists(fullName))
            {
                return fullName;
            }

            // If the name is taken, the suffixes V2, V3 and so on are tried until a free name is
            // found, for example "AirSuiteFlowV2.dat".
            var i = 2;

            do
            {
                fullName = Path.Combine(_outputPath, $"{name}V{i}.dat");
                ++i;
            } while (File.Exists(fullName));



            return fullName;
        }
    }
}
