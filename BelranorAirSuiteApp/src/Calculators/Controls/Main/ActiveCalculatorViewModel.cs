/*
 * Keeps one sub-view-model per calculator kind and hands the currently active calculator to the
 * matching one. All twelve sub-view-models are created once in the constructor and reused.
 * Assigning a new calculator to ActiveCalculator triggers SetCalculator, which picks the
 * sub-view-model by the calculator's runtime type. UpdateInputsBySite and CopyCalculator both act
 * on whatever calculator is active at the time, so one must be assigned before either is called.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Calculators.Controls.Types;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Models.Calculators;
using Belranor.AirSuite.Service.Services.LibraryServices;

namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
	public class ActiveCalculatorViewModel : ViewModelBase
	{
		/// <summary>
		/// Used only by UpdateInputsBySite to look up the current conditions for a site.
		/// </summary>
		private readonly ISiteConditionsDateService _siteConditionsDateService;
		public EventHandler CalculatorModified;
		private ICalculator _activeCalculator;

		public ActiveCalculatorViewModel(ISiteConditionsDateService siteConditionsDateService)
		{
			_siteConditionsDateService = siteConditionsDateService;

			// These instances live as long as this view-model, and each later SetCalculator call
			// reuses them rather than creating new ones.
			ScfmToAcfmViewModel = new ScfmToAcfmViewModel();
			AcfmToScfmViewModel = new AcfmToScfmViewModel();
			// Unlike its siblings, this one is resolved through the service locator, so its
			// dependencies come from the container's registration.
			StandardToActualViewModel = ServiceLocator.Current.GetInstance<StandardToActualViewModel>();
			ActualToStandardViewModel = new ActualToStandardViewModel();
			RatedPowerCorrectionAltitudeViewModel = new RatedPowerCorrectionAltitudeViewModel();
			MeasuredPowerCorrectionAltitudeViewModel = new MeasuredPowerCorrectionAltitudeViewModel();
			StorageSizingKnownVolumeCfmViewModel = new StorageSizingKnownVolumeCfmViewModel();
			StorageSizingKnownFlowCfmViewModel = new StorageSizingKnownFlowCfmViewModel();
			AmbientSaturatedVaporPressureViewModel = new AmbientSaturatedVaporPressureViewModel();
			AmbientAtmosphericPressureViewModel = new AmbientAtmosphericPressureViewModel();
			StorageSizingKnownVolumeViewModel = new StorageSizingKnownVolumeViewModel();
			StorageSizingKnownFlowViewModel = new StorageSizingKnownFlowViewModel();
		}

		public ScfmToAcfmViewModel ScfmToAcfmViewModel { get; set; }
		public AcfmToScfmViewModel AcfmToScfmViewModel { get; set; }
		public StandardToActualViewModel StandardToActualViewModel { get; set; }
		public ActualToStandardViewModel ActualToStandardViewModel { get; set; }
		public RatedPowerCorrectionAltitudeViewModel RatedPowerCorrectionAltitudeViewModel { get; set; }
		public MeasuredPowerCorrectionAltitudeViewModel MeasuredPowerCorrectionAltitudeViewModel { get; set; }
		public StorageSizingKnownVolumeCfmViewModel StorageSizingKnownVolumeCfmViewModel { get; set; }
		public StorageSizingKnownFlowCfmViewModel StorageSizingKnownFlowCfmViewModel { get; set; }
		public AmbientSaturatedVaporPressureViewModel AmbientSaturatedVaporPressureViewModel { get; set; }
		public AmbientAtmosphericPressureViewModel AmbientAtmosphericPressureViewModel { get; set; }
		public StorageSizingKnownVolumeViewModel StorageSizingKnownVolumeViewModel { get; set; }
		public StorageSizingKnownFlowViewModel StorageSizingKnownFlowViewModel { get; set; }

		public ICalculator ActiveCalculator
		{
			get => _activeCalculator;
			set
			{
				// MvvmLight's Set returns true only when the value actually changes, and it raises
				// PropertyChanged. Assigning the same instance again therefore skips the routing
				// below.
				if (Set(ref _activeCalculator, value))
				{
					SetCalculator();
				}
			}
		}

		private void SetCalculator()
		{
			// A calculator without input elements is passed to no sub-view-model, so every
			// sub-view-model is left exactly as it was.
			if (!ActiveCalculator.InputElements.Any())
			{
				return;
			}

			// The type tests run in order and the first match wins. A calculator class that
			// derives from another tested class must be checked before its base.
			if (ActiveCalculator is ScfmToAcfm)
			{
				ScfmToAcfmViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is AcfmToScfm)
			{
				AcfmToScfmViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is StandardToActual)
			{
				StandardToActualViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is ActualToStandard)
			{
				ActualToStandardViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is RatedPowerCorrectionAltitude)
			{
				RatedPowerCorrectionAltitudeViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is MeasuredPowerCorrectionAltitude)
			{
				MeasuredPowerCorrectionAltitudeViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is StorageSizingKnownVolumeCfm)
			{
				StorageSizingKnownVolumeCfmViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is StorageSizingKnownFlowCfm)
			{
				StorageSizingKnownFlowCfmViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is AmbientSaturatedVaporPressure)
			{
				AmbientSaturatedVaporPressureViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is AmbientAtmosphericPressure)
			{
				AmbientAtmosphericPressureViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is StorageSizingKnownVolume)
			{
				StorageSizingKnownVolumeViewModel.SetCalculator(ActiveCalculator);
			}
			else if (ActiveCalculator is StorageSizingKnownFlow)
			{
				StorageSizingKnownFlowViewModel.SetCalculator(ActiveCalculator);
			}
			else
			{
				// Any other calculator type that has inputs ends up here. Adding a calculator kind
				// therefore needs a property, a constructor line and a branch in this chain.
				throw new System.NotImplementedException("SetCalculator");
			}
		}

		/// <summary>
		/// Fetches the current conditions for the given site from the service and writes them into
		/// the active calculator's inputs. It does not reroute the calculator to its
		/// sub-view-model.
		/// </summary>
		public void UpdateInputsBySite(Site site)
		{
			var siteConditions = _siteConditionsDateService.GetCurrentSiteConditions(site);
			ActiveCalculator.SetInputsBySite(siteConditions);
		}

		/// <summary>
		/// The copy comes entirely from the active calculator's own Copy implementation.
		/// </summary>
		public ICalculator CopyCalculator()
		{
			return ActiveCalculator.Copy();
		}
	}
}
