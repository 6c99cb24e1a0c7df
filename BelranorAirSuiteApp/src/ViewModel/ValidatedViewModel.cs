using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.App.ViewModel
{
    /// <summary>
    /// Older validation base class. AddInvalidProperty and RemoveInvalidProperty change the set but
    /// never change InvalidPropertyCount.
    /// </summary>
    public abstract class ValidatedViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Each name appears only once. Membership here has no effect on IsValid.
        /// </summary>
        private readonly HashSet<string> _invalidProperties;

        // Fields
        private int _invalidPropertyCount;

        public ValidatedViewModel()
        {
            // Starts empty, so a new instance has no invalid properties recorded.
            _invalidProperties = new HashSet<string>();
        }

        /// <summary>
        /// Raised only when InvalidPropertyCount is assigned a different value.
        /// </summary>
        public event EventHandler<int> InvalidPropertyCountChanged;

        /// <summary>
        /// The number of invalid properties in this view model.
        /// </summary>
        public int InvalidPropertyCount
        {
            // Changes only when this property is assigned directly. Adding or removing names in
            // the set never changes it.
            get => _invalidPropertyCount;
            set
            {
                // only process when value changes
                if (!Set(ref _invalidPropertyCount, value)) return;

                OnInvalidPropertyCountChanged();
                // IsValid is derived from the count, so it is raised here for bindings.
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Returns true when this view model is valid. It means that all properties contain valid values.
        /// </summary>
        public bool IsValid => InvalidPropertyCount <= 0;

        /// <summary>
        /// Passes the new count to subscribers.
        /// </summary>
        protected virtual void OnInvalidPropertyCountChanged() => InvalidPropertyCountChanged?.Invoke(this, _invalidPropertyCount);

        protected void AddInvalidProperty(string propertyName)
        {
            // Duplicate names are ignored, so adding the same field twice is harmless.
            if (_invalidProperties.Contains(propertyName))
                return;

            _invalidProperties.Add(propertyName);
        }

        protected void RemoveInvalidProperty(string propertyName)
        {
            // Removing an unknown name does nothing.
            if (!_invalidProperties.Contains(propertyName))
                return;

            _invalidProperties.Remove(propertyName);
        }
    }
}
