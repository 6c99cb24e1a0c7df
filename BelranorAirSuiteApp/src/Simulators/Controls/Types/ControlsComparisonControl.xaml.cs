using System.Windows.Controls;

namespace Belranor.AirSuite.App.Simulators.Controls.Types
{
	/// <summary>
	/// Interaction logic for ControlsComparisonControl.xaml
	/// </summary>
	public partial class ControlsComparisonControl : UserControl
	{	
		//=====================================================================
		/// <summary>
		/// Constructor
		/// </summary>
		public ControlsComparisonControl()
		{
			// InitializeComponent loads the XAML and assigns the named fields, so it must run
			// before any of them are used.
			this.InitializeComponent();
		}
	}
}
