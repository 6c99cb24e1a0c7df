// Project-wide usings. Four files (ViewCompressorPage.xaml.cs, ViewCompressorViewModel.cs,
// CompressorMeasurementItemViewModel.cs, CompressorCostViewModel.cs) have no using directives and
// were written for them; pages such as ViewSitePage call NavigationService.GetNavigationService
// without importing System.Windows.Navigation.
global using System;
global using System.Collections.Generic;
global using System.ComponentModel;
global using System.Linq;
global using System.Threading.Tasks;
global using System.Windows.Navigation;
global using static System.Windows.Navigation.NavigationService;
global using RoutedEventArgs = System.Windows.RoutedEventArgs;
global using GalaSoft.MvvmLight;
global using GalaSoft.MvvmLight.Command;
global using MahApps.Metro.Controls.Dialogs;
global using Microsoft.Practices.ServiceLocation;
global using Belranor.AirSuite.App.Controls;
global using Belranor.AirSuite.App.Controls.Library.Compressors;
global using Belranor.AirSuite.App.ViewModel;
global using Belranor.AirSuite.Core;
global using Belranor.AirSuite.Core.LibraryModels;
global using Belranor.AirSuite.Core.SettingsModels;
global using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
global using Belranor.AirSuite.Service.Services.Interfaces;
