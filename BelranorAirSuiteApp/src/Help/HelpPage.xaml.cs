using Belranor.AirSuite.App.Controls;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace Belranor.AirSuite.App.Help
{
  /// <summary>
  /// Interaction logic for HelpPage.xaml
  /// </summary>
  public partial class HelpPage : AirSuitePage
  {
    #region Data Members

    private readonly HelpViewModel _vm;

    #endregion Data Members

    #region Constructor

    public HelpPage()
    {
      InitializeComponent();

      // The view model comes from the DataContext set in XAML, so this cast throws if that binding
      // is missing or of another type.
      _vm = (HelpViewModel)DataContext;
    }

    #endregion Constructor

    #region Methods

    /// <summary>
    /// Handles the page's OnLoaded event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PageLoaded(object sender, RoutedEventArgs e)
    {
    }

    #endregion Methods

    /// <summary>
    /// Handle the Hyperlink RequestNavigate event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      // Hands the link to the shell so it opens in the default browser instead of navigating the
      // page's own frame.
      Process.Start(e.Uri.ToString());
      // Marks the event handled so the hosting frame does not also try to navigate to the link.
      e.Handled = true;
    }
  }
}
