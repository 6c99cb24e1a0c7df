/*
 * Shared base for calculators backed by a persisted Calculator model: the constructor indexes its
 * inputs and outputs by name and copies the summary fields, and SetCalculator writes them back.
 * Derived classes supply IsValid, ClearOutput and SetOutput, and Calculate chooses between the
 * last two, then raises OutputChanged. UpdateUnitInput and UpdateNumericInput find properties by
 * name through reflection on the runtime type, so the names passed in must match public properties
 * of the derived class. Setting Name, PerformedBy, Description or Memo raises
 * CalculatorSummaryChanged.
 */
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Units;
using Belranor.AirSuite.Service.Services.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using Calculator = Belranor.AirSuite.Core.CalculatorModels.Calculator;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public abstract class BaseCalculator
    {
        protected readonly Calculator Calculator;
        protected readonly ICombinedUnitService UnitService;

        /// <summary>
        /// These are properties of delegate type rather than events, so assigning one replaces any
        /// handler already set; null means no notification.
        /// </summary>
        public EventHandler OutputChanged { get; set; }
        public EventHandler InputChanged { get; set; }
        public event EventHandler<EventArgs> CalculatorSummaryChanged;

        public DateTime DateAdded { get; set; }
        public Core.LibraryModels.Site Site { get; set; }

        public IDictionary<string, CalculatorInput> InputElements { get; protected set; }
        public IDictionary<string, CalculatorOutput> OutputElements { get; protected set; }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                OnCalculatorSummaryChanged();
            }
        }

        private string _performedBy;
        public string PerformedBy
        {
            get => _performedBy;
            set
            {
                _performedBy = value;
                OnCalculatorSummaryChanged();
            }
        }

        public DateTime CalculationDate { get; set; }

        private string _description;
        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnCalculatorSummaryChanged();
            }
        }

        private string _memo;
        public string Memo
        {
            get => _memo;
            set
            {
                _memo = value;
                OnCalculatorSummaryChanged();
            }
        }

        protected BaseCalculator(Calculator calculator, ICombinedUnitService unitService)
        {
            Calculator = calculator;
            UnitService = unitService;

            // ToDictionary throws if two stored inputs or outputs share a name; a null list yields
            // an empty dictionary.
            InputElements = calculator.Inputs?.ToDictionary(x => x.InputName, y => y) ?? new Dictionary<string, CalculatorInput>();
            OutputElements = calculator.Outputs?.ToDictionary(x => x.OutputName, y => y) ?? new Dictionary<string, CalculatorOutput>();

            // These go through the property setters, which call OnCalculatorSummaryChanged, but no
            // handler can be attached during construction.
            Name = calculator.Name;
            PerformedBy = calculator.PerformedBy;
            CalculationDate = calculator.CalculationDate;
            Description = calculator.Description;
            Memo = calculator.Memo;

            Site = calculator.Site;
            DateAdded = calculator.DateAdded;
        }

        /// <summary>
        /// Dictionary.Add throws when the key already exists, so each input name can be registered
        /// only once.
        /// </summary>
        protected void AddInput(string key)
        {
            InputElements.Add(key, new CalculatorInput(key));
        }

        public void UpdateUnitInput(string propertyName, decimal value)
        {
            // Returns without action when the property is missing, holds no unit, or already has
            // this value; in those cases neither Calculate nor OutputChanged runs. Otherwise the
            // unit object is changed in place.
            var propertyValue = GetType().GetProperty(propertyName);
            var unit = (IUnit)propertyValue?.GetValue(this, null);

            if(unit == null)
            {
                return;
            }

            if (unit.Value == value)
            {
                return;
            }

            unit.Value = value;
            Calculate();
        }

        public void UpdateNumericInput(string propertyName, decimal value)
        {
            var propertyValue = GetType().GetProperty(propertyName);

            // The named property must exist and hold a decimal for this unboxing cast to succeed.
            // As in UpdateUnitInput, an equal value skips Calculate.
            var currentValue = (decimal)propertyValue?.GetValue(this, null);

            if(currentValue == value)
            {
                return;
            }

            propertyValue?.SetValue(this, value);
            Calculate();
        }

        public string GetUnitDisplayName(string propertyName)
        {
            var propertyValue = GetType().GetProperty(propertyName);
            var unit = (IUnit)propertyValue?.GetValue(this, null);

            return unit != null ? unit.UnitDisplayName : string.Empty;
        }

        public abstract bool IsValid();
        public abstract void ClearOutput();
        public abstract void SetOutput();

        /// <summary>
        /// With invalid inputs, outputs are reset instead of keeping stale results; OutputChanged
        /// fires in both cases.
        /// </summary>
        public void Calculate()
        {
            if (!IsValid())
            {
                ClearOutput();
            }
            else
            {
                SetOutput();
            }

            OutputChanged?.Invoke(this, null);
        }

        public void SetCalculator()
        {
            // Update Calculator Model
            Calculator.Inputs = InputElements.Values.ToList();
            Calculator.Outputs = OutputElements.Values.ToList();

            Calculator.DateAdded = DateAdded;
            // Name is trimmed and null becomes empty; SiteId is null when no site is attached.
            Calculator.Name = Name?.Trim() ?? string.Empty;
            Calculator.PerformedBy = PerformedBy;
            Calculator.CalculationDate = CalculationDate;
            Calculator.Description = Description;
            Calculator.Memo = Memo;
            Calculator.SiteId = Site?.Id;
        }

        protected virtual void OnCalculatorSummaryChanged()
        {
            CalculatorSummaryChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
