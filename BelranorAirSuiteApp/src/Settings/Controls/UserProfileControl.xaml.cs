/*
 * Keeps the data context's InvalidPropertyCount in step with validation errors raised by bound
 * controls, adding one per new error and removing one per cleared error.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.ViewModel;

namespace Belranor.AirSuite.App.Settings.Controls
{
	/// <summary>
	/// Interaction logic for UserProfileControl.xaml
	/// </summary>
	public partial class UserProfileControl : UserControl
	{
		public UserProfileControl()
		{
			InitializeComponent();
		}

		void Validation_Error(object sender, ValidationErrorEventArgs e)
		{
			if (DataContext == null) return;

			// A data context that is not a ValidatedViewModel makes this cast throw.
			var viewModel = (ValidatedViewModel)DataContext;

			if (e.Action == ValidationErrorEventAction.Added)
			{
				viewModel.InvalidPropertyCount++;
			}
			else
			{
				// Removed is the only other action, so each cleared error undoes one earlier
				// increment.
				viewModel.InvalidPropertyCount--;
			}
		}
	}
}
