/*
 * Holds one control setup in a control comparison: model, control and compressor type, unload
 * power percent, blow-down cycle time, system volume and chart display settings. The two Copy
 * methods duplicate these settings. One keeps the current comparison id, and the other moves the
 * copy under a given one.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Core.SimulatorModels
{

    public class SimulatorControl : BaseEntity
    {

        #region Constructors
        public SimulatorControl()
        {
            UnloadPowerPercent = DefaultDecimal.UnsetValue;
            BlowDownCycleTime = DefaultDecimal.UnsetValue;
            SystemVolume = DefaultDecimal.UnsetValue;
        }
        #endregion

        #region Public Properties

        public int ControlIndex { get; set; }
        public Guid SimulatorControlComparisonId { get; set; }
        public Guid? CompressorId { get; set; }
        /// <summary>
        /// [JsonIgnore] drops Color from Newtonsoft.Json output, while ColorIndex is still
        /// serialized.
        /// </summary>
        [JsonIgnore]
        public string Color { get; set; }
        public int ColorIndex { get; set; }
        public int LineWidth { get; set; }

        public string Model { get; set; }
        public string ControlType { get; set; }
        public string CompressorType { get; set; }
        public decimal UnloadPowerPercent { get; set; }
        public decimal BlowDownCycleTime { get; set; }
        public decimal SystemVolume { get; set; }
        /// <summary>
        /// Kept out of the entity mapping, so it must be set in code when needed.
        /// </summary>
        [NotMapped]
        public Compressor Compressor { get; set; }

        #endregion

        #region Methods
        public SimulatorControl Copy()
        {
            // Leaves Id unset and keeps the same SimulatorControlComparisonId. LineWidth is reset
            // to 5, and ControlIndex, CompressorId, Color, ColorIndex and DateCreated are not
            // copied.
            return new SimulatorControl
            {
                SimulatorControlComparisonId = SimulatorControlComparisonId,
                LineWidth = 5,
                Model = Model,
                ControlType = ControlType,
                CompressorType = CompressorType,
                UnloadPowerPercent = UnloadPowerPercent,
                BlowDownCycleTime = BlowDownCycleTime,
                SystemVolume = SystemVolume
            };
        }

        public SimulatorControl Copy(Guid simulatorId)
        {
            // Works like Copy() but adds a new Id, keeps DateCreated and sets
            // SimulatorControlComparisonId to simulatorId. SimulatorControlComparison.Copy also
            // uses that id as the new comparison's Id.
            return new SimulatorControl
            {
                Id = Guid.NewGuid(),
                SimulatorControlComparisonId =  simulatorId,
                LineWidth = 5,
                Model = Model,
                ControlType = ControlType,
                CompressorType = CompressorType,
                UnloadPowerPercent = UnloadPowerPercent,
                BlowDownCycleTime = BlowDownCycleTime,
                SystemVolume = SystemVolume,
                DateCreated = DateCreated
            };
        }
        #endregion

    }
 }
