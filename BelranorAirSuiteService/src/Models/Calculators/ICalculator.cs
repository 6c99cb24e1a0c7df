/*
 * Declares the numbered calculator types and the contract each calculator keeps. That contract
 * covers descriptive fields, unit-aware inputs keyed by property name, validation and calculation,
 * conversion to a stored Calculator entity, and change notification.
 */
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.LibraryModels;
using System;
using System.Collections.Generic;

using Belranor.AirSuite.Core.Units;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;


namespace Belranor.AirSuite.Service.Models.Calculators
{
    /// <summary>
    /// Every member has an explicit value starting at 1, so each number stays fixed even if members
    /// are reordered.
    /// </summary>
    public enum CalculatorTypes
    {
        ScfmToAcfm = 1,
        AcfmToScfm = 2,
        StandardToActual = 3,
        ActualToStandard = 4,
        RatedPowerCorrectionAltitude = 5,
        MeasuredPowerCorrectionAltitude = 6,
        StorageSizingKnownVolumneCfm = 7,
        StorageSizingKnownFlowCfm = 8,
        AmbientSaturatedVaporPressure = 9,
        AmbientAtmosphericPressure = 10,
        StorageSizingKnownVolume = 11,
        StorageSizingKnownFlow = 12,
        EmptyCalculator = 13
    }

    public interface ICalculator
    {
        /// <summary>
        /// OutputChanged and InputChanged are settable delegate properties, not events, so
        /// assigning one replaces whatever handler was already set.
        /// </summary>
        EventHandler OutputChanged { get; set; }
        EventHandler InputChanged { get; set; }

        event EventHandler<EventArgs> CalculatorSummaryChanged;
        
        DateTime DateAdded { get; set; }

        string Header { get; }

        string Type { get; }
        string Name { get; set; }

        string PerformedBy { get; set; }

        DateTime CalculationDate { get; set; }

        string Description { get; set; }

        string Memo { get; set; }

        Site Site { get; set; }

        IList<string> Types { get; }

        // Need to support unit to ensure proper formatting and validation.
        // String will be the calculator property name and the calculator input object
        // will describe all the input/output settings for the UI.
        IDictionary<string, CalculatorInput> InputElements { get; }

        /// <summary>
        /// Takes a property name used as a key in InputElements, together with the new decimal
        /// value.
        /// </summary>
        void UpdateUnitInput(string propertyName, decimal inputValue);
        string GetUnitDisplayName(string propertyName);

        bool IsValid();

        void Calculate();

        /// <summary>
        /// Returns the Calculator entity, which is the same type that
        /// ICalculatorFactory.InitializeAsync and ICalculatorService.SaveAsync accept.
        /// </summary>
        Calculator GetCalculator();

        ICalculator SwapType();

        void SetInputsBySite(CurrentSiteConditions site);
        ICalculator Copy();
    }
}
