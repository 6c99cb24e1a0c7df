/*
 * Holds one named decimal input of a calculation, starting at DefaultDecimal.UnsetValue until a
 * value is given.
 */
using System;

namespace Belranor.AirSuite.Core.CalculatorModels
{
    public class CalculatorInput : BaseEntity
    {

        #region Constructors
        public CalculatorInput()
        {
            InputValue = DefaultDecimal.UnsetValue;
        }
        public CalculatorInput(string key)
        {
            InputName = key;
            InputValue = DefaultDecimal.UnsetValue;
        }
        /// <summary>
        /// Copies name, value and ProjectId only. Id and CalculatorId keep their defaults, so the
        /// copy is not yet tied to a calculation.
        /// </summary>
        public CalculatorInput(CalculatorInput input)
        {
            InputName = input.InputName;
            InputValue = input.InputValue;
            ProjectId = input.ProjectId;
        }
        #endregion

        #region Properties
        public string InputName { get; set; }
        public decimal InputValue { get; set; }
        public Guid CalculatorId { get; set; }
        public Guid ProjectId { get; set; }
        #endregion

    }
}
