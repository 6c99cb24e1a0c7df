/*
 * Describes one file being validated for audit import: whether it exists, its name, its parsed
 * data lines and its per-channel import choices. Through IDataErrorInfo it flags the
 * ChannelSelections property when no channel is included.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight.CommandWpf;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    public class FileValidationItemViewmodel : App.ViewModel.ValidatedViewModel2, System.ComponentModel.IDataErrorInfo
    {
        public FileValidationItemViewmodel(bool fileExists, string fileName)
        {
            FileExists = fileExists;
            FileName = fileName;

            Lines = new ObservableCollection<AuditDataLineViewModel>();
        }

        public bool FileExists { get; }
        public string FileName { get; }
        /// <summary>
        /// Not set by the constructor, unlike Lines; it must be assigned before the
        /// ChannelSelections error is queried, because the indexer enumerates it.
        /// </summary>
        public ObservableCollection<AuditChannelSelectionViewModel> ChannelSelections { get; set; }
        public ObservableCollection<AuditDataLineViewModel> Lines { get; set; }
        public int MaxColumns { get; set; }
        public bool IsBelranorFile { get; set; }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ChannelSelections":
                        // All is true for an empty collection, so having zero channels also yields
                        // the error.
                        return ChannelSelections.All(x => !x.IsIncluded)
                            ? "At least one channel must be imported."
                            : string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        public string Error => null;
    }
}
