/*
 * A null-object ICalculator: one shared instance with empty collections, whose members do nothing
 * or return empty text, false, a blank model or the instance itself.
 */
using Belranor.AirSuite.Core.CalculatorModels;
using System;
using System.Collections.Generic;
using Calculator = Belranor.AirSuite.Core.CalculatorModels.Calculator;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public class EmptyCalculator : ICalculator
    {
        private static EmptyCalculator _instance;

        private EmptyCalculator()
        {
            Types = new List<string>();
            InputElements = new Dictionary<string, CalculatorInput>();
            OutputElements = new Dictionary<string, decimal>();
        }

        /// <summary>
        /// Creates the instance lazily on the first call and returns that same instance afterwards;
        /// the constructor is private, so this is the only way to get one.
        /// </summary>
        public static EmptyCalculator Create()
        {
            return _instance ?? (_instance = new EmptyCalculator());
        }

        public EventHandler OutputChanged { get; set; }
        public EventHandler InputChanged { get; set; }
        public event EventHandler<EventArgs> CalculatorSummaryChanged;

        public DateTime DateAdded { get; set; }
        public string Header => string.Empty;
        public string Type => string.Empty;
        public IList<string> Types { get; }
        public IDictionary<string, CalculatorInput> InputElements { get; }
        public void UpdateUnitInput(string propertyName, decimal inputValue)
        {
        }

        public string GetUnitDisplayName(string propertyName)
        {
            return string.Empty;
        }

        public IDictionary<string, decimal> OutputElements { get; }

        public string Name { get; set; }
        public string PerformedBy { get; set; }
        public DateTime CalculationDate { get; set; }
        public string Description { get; set; }
        public string Memo { get; set; }

        public void Calculate() { }

        /// <summary>
        /// Returns a new blank model on each call instead of a stored one.
        /// </summary>
        public Calculator GetCalculator()
        {
            return new Calculator();
        }

        public ICalculator SwapType()
        {
            return this;
        }

        /// <summary>
        /// Always false, so this calculator never counts as having valid inputs.
        /// </summary>
        public bool IsValid()
        {
            return false;
        }

        public void SetInputsBySite(CurrentSiteConditions site)
        {
        }

        public Core.LibraryModels.Site Site { get; set; }

        /// <summary>
        /// Like SwapType, returns the shared instance, so every "copy" shares Name, Site, handlers
        /// and the other settable state.
        /// </summary>
        public ICalculator Copy()
        {
            return Create();
        }
    }
}
