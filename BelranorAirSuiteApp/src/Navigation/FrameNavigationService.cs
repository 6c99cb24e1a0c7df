using System;
using System.Collections.Generic;
using System.Windows;

namespace Belranor.AirSuite.App.Navigation
{
    /// <summary>
    /// Navigates MainWindow's frame by page key. The keys and their XAML URIs are configured once
    /// in ViewModelLocator; the frame resolves a relative URI against MainWindow.xaml, which
    /// sits beside the page folders.
    /// </summary>
    public class FrameNavigationService : IFrameNavigationService
    {
        private readonly Dictionary<string, Uri> _pagesByKey = new Dictionary<string, Uri>();

        public string CurrentPageKey { get; private set; }

        /// <summary>
        /// The parameter of the last NavigateTo, read by the page navigated to.
        /// </summary>
        public object Parameter { get; private set; }

        public void Configure(string key, Uri pageType)
        {
            _pagesByKey[key] = pageType;
        }

        public void GoBack()
        {
            var frame = ((MainWindow)Application.Current.MainWindow).MainFrame;
            if (frame.CanGoBack)
            {
                frame.GoBack();
            }
        }

        public void NavigateTo(string pageKey)
        {
            NavigateTo(pageKey, null);
        }

        /// <summary>
        /// A key that was never configured throws.
        /// </summary>
        public void NavigateTo(string pageKey, object parameter)
        {
            if (!_pagesByKey.TryGetValue(pageKey, out var pageUri))
            {
                throw new ArgumentException($"No page is configured for the key {pageKey}.", nameof(pageKey));
            }

            Parameter = parameter;
            CurrentPageKey = pageKey;
            ((MainWindow)Application.Current.MainWindow).MainFrame.Source = pageUri;
        }
    }
}
