/*
 * Splits a set of compressor flow channels into output files of six channels each, and writes a
 * separate demand file of running-average system flow and pressure. WriteOutputFlow pads the
 * channel list with empty channels to a multiple of six, builds the files in order and then has
 * each file write itself. WriteOutputDemand writes one row per system point. The channel and
 * system point lists passed to the constructor are held by reference, so padding and later changes
 * to them are visible to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Service.Audits
{
    public class AuditOutput
    {
        private readonly string _partialHeader;
        private readonly string _projectPath;

        public AuditOutput(List<IAuditOutputChannel> flowChannels, string partialHeader, string projectPath, List<AuditOutputSystemPoint> systemPoints)
        {
            _partialHeader = partialHeader;
            _projectPath = projectPath;

            FlowChannels = flowChannels;
            SystemPoints = systemPoints;
            OutputFiles = new List<AuditOutputFile>();
        }

        public List<IAuditOutputChannel> FlowChannels { get; }
        public IList<AuditOutputFile> OutputFiles { get; }
        public IList<AuditOutputSystemPoint> SystemPoints { get; }

        public void AssignFlowChannelToFile(AuditOutputFlowChannel channel)
        {
            FlowChannels.Add(channel);

            // The channel's position in FlowChannels picks its file: with a count of 7, floor(6 /
            // 6) = 1, so the channel goes to the second file, which must already exist in
            // OutputFiles.
            var outputFileIndex = (int) Math.Floor((FlowChannels.Count - 1) / 6d);

            OutputFiles[outputFileIndex].FlowChannels.Add(channel);
        }

        public void WriteOutputFlow()
        {

            // Example: 8 channels leave a remainder of 2, so padding is 4 and (8 + 4) / 6 = 2
            // files; 12 channels need no padding; an empty list gives zero files.
            var remainingCompressorCount = FlowChannels.Count % 6;

            // output needs units for every 6 inputs
            var padding = remainingCompressorCount == 0 ? 0 : 6 - remainingCompressorCount;

            var outputFileCount = (FlowChannels.Count + padding) / 6;

            // Enumerable.Repeat adds the same empty-channel instance padding times, after which
            // the count is an exact multiple of six, as InitializeOutputFiles needs when it
            // indexes six slots per file.
            FlowChannels.AddRange(Enumerable.Repeat(new AuditOutputEmptyChannel(), padding));

            InitializeOutputFiles(outputFileCount);

            foreach (var file in OutputFiles)
            {
                file.WriteOutputFlow();
            }
        }

        private void InitializeOutputFiles(int outputFileCount)
        {
            for (var j = 0; j < outputFileCount; j++)
            {
                var file = new AuditOutputFile(_partialHeader, _projectPath, j+1, outputFileCount);

                file.FlowChannels.Add(FlowChannels[j * 6]);
                file.FlowChannels.Add(FlowChannels[1 + j * 6]);
                file.FlowChannels.Add(FlowChannels[2 + j * 6]);
                file.FlowChannels.Add(FlowChannels[3 + j * 6]);
                file.FlowChannels.Add(FlowChannels[4 + j * 6]);
                file.FlowChannels.Add(FlowChannels[5 + j * 6]);

                OutputFiles.Add(file);
            }

        }

        public void WriteOutputDemand()
        {
            var systemPointCount = SystemPoints.Count;

            var demandFileName = GetDemandFileName();

            if (!Directory.Exists(_projectPath))
            {
                Directory.CreateDirectory(_projectPath);
            }

            var units = "8,2,0,0,0,0";
            var header = _partialHeader + units;

            using(var sw = new StreamWriter(demandFileName))
            {
                sw.WriteLine(header);

                for (var i = 0; i < systemPointCount; i++)
                {
                    // Values are rounded to two places with midpoints away from zero, so 12.345
                    // becomes 12.35 and -12.345 becomes -12.35; the last four columns are always
                    // zero.
                    var flow = Math.Round(SystemPoints[i].RunningAverageFlow, 2, MidpointRounding.AwayFromZero);
                    var pressure = Math.Round(SystemPoints[i].RunningAveragePressure, 2, MidpointRounding.AwayFromZero);

                    var line = $"{flow},{pressure},0,0,0,0";
                    var outputRow = "15," + line;

                    sw.WriteLine(outputRow);
                }
            }
        }

        private string GetDemandFileName()
        {
            const string fileName = "AirSuiteDemand";

            var demandFileName = Path.Combine(_projectPath, fileName + ".dat");

            // An existing AirSuiteDemand.dat is never overwritten: the loop tries
            // AirSuiteDemandV2.dat, V3 and so on, and returns the first name that does not exist.
            if (File.Exists(demandFileName))
            {
                var saveNumber = 2;
                do
                {
                    demandFileName = Path.Combine(_projectPath, $"{fileName}V{saveNumber}.dat");
                    saveNumber++;
                } while (File.Exists(demandFileName));
            }

            return demandFileName;
        }

    }
}
