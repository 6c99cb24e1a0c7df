/*
 * Holds one saved calculation for a project, optionally tied to a site, with its type, who ran it
 * and when, and two lists of named inputs and outputs. The copy constructor builds a new
 * calculation from an existing one. It shares the same type and site objects but rebuilds both
 * lists from per-item copies.
 */
using Belranor.AirSuite.Core.LibraryModels;
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.CalculatorModels
{
    public class Calculator : BaseEntity
    {
        #region Constructors

        public Calculator()
        {
            // CalculationDate starts at DateTime.MinValue. Inputs and Outputs are not created
            // here, so they stay null until assigned.
            CalculationDate = DateTime.MinValue;
        }

        /// <summary>
        /// Id and DateAdded are not carried over. The source's Inputs and Outputs must be non-null,
        /// since both are enumerated.
        /// </summary>
        public Calculator(Calculator calculator)
        {
            ProjectId = calculator.ProjectId;
            SiteId = calculator.SiteId;
            CalculatorTypeId = calculator.CalculatorTypeId;
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;
            CalculatorType = calculator.CalculatorType;
            Site = calculator.Site;
            Inputs = new List<CalculatorInput>();

            foreach (var input in calculator.Inputs)
            {
                var rInput = new CalculatorInput(input);
                Inputs.Add(rInput);
            }

            Outputs = new List<CalculatorOutput>();

            foreach (var output in calculator.Outputs)
            {
                var rOutput = new CalculatorOutput(output);
                Outputs.Add(rOutput);
            }
        }
        #endregion

        #region Properties
        public Guid ProjectId { get; set; }
        public DateTime DateAdded { get; set; }
        public Guid? SiteId { get; set; }
        public int CalculatorTypeId { get; set; }
        public string Name { get; set; }
        public string PerformedBy { get; set; }
        public DateTime CalculationDate { get; set; }
        public string Description { get; set; }
        public string Memo { get; set; }
        public virtual CalculatorType CalculatorType { get; set; }
        public virtual IList<CalculatorInput> Inputs { get; set; }
        public virtual IList<CalculatorOutput> Outputs { get; set; }
        public virtual Site Site { get; set; }

        #endregion
    }
}
