namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    /// <summary>
    /// Child Entity
    /// </summary>
    public class Eem : ChildEntity
    {
        /// <summary>
        /// Required String
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Required value
        /// </summary>
        public decimal EstimatePercent { get; set; }

        /// <summary>
        /// Not Mapped Value
        /// </summary>
        public decimal FlowRate { get; set; }

        /// <summary>
        /// Required Value
        /// </summary>
        public decimal NewLeakPercent { get; set; }

        /// <summary>
        /// Not Mapped Value
        /// </summary>
        public decimal NewLeakFlow { get; set; }

        /// <summary>
        /// Not Mapped Value
        /// </summary>
        public decimal InitialCost { get; set; }

        /// <summary>
        /// Not Mapped Value
        /// </summary>
        public decimal AnnualCost { get; set; }

        /// <summary>
        /// Instantly
        /// </summary>
        public bool IsTurnedOn { get; set; }

        /// <summary>
        /// Returns an empty measure: no type, percents, costs or on state are carried over.
        /// </summary>
        public Eem Copy()
        {
            return new Eem();
        }
    }
}
