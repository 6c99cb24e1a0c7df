/*
 * Contract for a list view of records: loading, filtering, sorting, selection, removal and
 * action-button visibility.
 */
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.ViewModel.Interfaces
{
    public interface IEntityListViewModel<T> where T : class
    {
        Task Load();
        void Filter();
        void ApplySort();
        T GetSelectedRecord();
        void SetActionVisibility(bool showActionButtons);
        void Remove(T model);
    }
}
