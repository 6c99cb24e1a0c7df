/*
 * View model for the help view: it keeps the dialog coordinator given at construction and exposes
 * a load command for binding.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.Help
{
  public class HelpViewModel : ViewModelBase
  {
    #region Members
    private readonly IDialogCoordinator _dialogCoordinator;

    private RelayCommand _loadedCommand;

    #endregion

    #region Constructors

    public HelpViewModel(IDialogCoordinator dialogCoordinator)
    {
      _dialogCoordinator = dialogCoordinator;
    }
    #endregion

    #region Commands

    /// <summary>
    /// Built on the first read and cached in _loadedCommand, so every binding gets the same command
    /// instance.
    /// </summary>
    public RelayCommand LoadedCommand =>
        _loadedCommand ?? (_loadedCommand = new RelayCommand(async () =>
        {
        }));

    #endregion 
  }
}
