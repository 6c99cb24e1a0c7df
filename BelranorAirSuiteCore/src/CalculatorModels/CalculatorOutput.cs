/*
 * Stores one named decimal result of a calculator, keyed by CalculatorId and ProjectId.
 */
using System;

namespace Belranor.AirSuite.Core.CalculatorModels
{
    public class CalculatorOutput : BaseEntity
    {
        #region Constructors
        /// <summary>
        /// The parameterless constructor is what Entity Framework and serializers use to create
        /// instances.
        /// </summary>
        public CalculatorOutput()
        {
        }

        public CalculatorOutput(Guid calculatorId, Guid projectId, string outputName, decimal outputValue)
        {
            CalculatorId = calculatorId;
            ProjectId = projectId;
            OutputName = outputName;
            OutputValue = outputValue;
        }

        /// <summary>
        /// Copies the name, the value and the ProjectId but not CalculatorId, as the input copy
        /// does.
        /// </summary>
        public CalculatorOutput(CalculatorOutput output)
        {
            // CalculatorId stays Guid.Empty until the caller assigns it. CalculatorOutputs.Get
            // finds rows by CalculatorId, so a copy is found there only after that assignment.
            OutputName = output.OutputName;
            OutputValue = output.OutputValue;
            ProjectId = output.ProjectId;
        }
        #endregion

        #region Properties
        public string OutputName { get; set; }
        public decimal OutputValue { get; set; }
        public Guid CalculatorId { get; set; }
        public Guid ProjectId { get; set; }
        #endregion
    }
}
