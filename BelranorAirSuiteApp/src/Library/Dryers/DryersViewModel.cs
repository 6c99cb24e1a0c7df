/*
 * Loads the compressor library when the page loads and keeps only the entries whose Type equals
 * "Dryer" exactly, so other casings or spellings are left out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library.Dryers
{
    /// <summary>
    /// Backs DryersPage: the library compressors of the type "Dryer".
    /// </summary>
    public class DryersViewModel : ViewModelBase
    {
        private readonly ICompressorService _compressorService;
        private IList<Compressor> _dryers;
        private RelayCommand _loadedCommand;

        public DryersViewModel(ICompressorService compressorService)
        {
            _compressorService = compressorService;
            // Starts as an empty list, so bindings see no items rather than null before the first
            // load.
            _dryers = new List<Compressor>();
        }

        public IList<Compressor> Dryers
        {
            get => _dryers;
            set => Set(ref _dryers, value);
        }

        public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () => await GetDryersAsync());

        public async Task GetDryersAsync()
        {
            // Each load replaces the list with a new one through Set, which raises the change
            // notification the view binds to.
            Dryers = (await _compressorService.GetAll()).Where(x => x.Type == "Dryer").ToList();
        }
    }
}
