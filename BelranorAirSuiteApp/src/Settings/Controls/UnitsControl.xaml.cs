using System.Windows.Controls;

namespace Belranor.AirSuite.App.Settings.Controls
{
	/// <summary>
	/// Interaction logic for UnitsControl.xaml
	/// </summary>
	public partial class UnitsControl : UserControl
	{
		/// <summary>
		/// This form only picks the default unit.
		/// </summary>
		public UnitsControl()
		{
			InitializeComponent();
		}
	}
}
