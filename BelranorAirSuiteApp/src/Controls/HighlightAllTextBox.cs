/*
 * Text box that selects all its text when it gains keyboard focus or is double-clicked, so a first
 * click focuses it and highlights everything instead of placing the caret.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Belranor.AirSuite.App.Controls
{
    public class HighlightAllTextBox : TextBox
    {
        public HighlightAllTextBox()
        {
            // The true argument makes these handlers run even for events that the base TextBox has
            // already marked handled.
            AddHandler(PreviewMouseLeftButtonDownEvent,
                new MouseButtonEventHandler(SelectivelyIgnoreMouseButton), true);
            AddHandler(GotKeyboardFocusEvent,
                new RoutedEventHandler(SelectAllText), true);
            AddHandler(MouseDoubleClickEvent,
                new RoutedEventHandler(SelectAllText), true);
        }

        private static void SelectivelyIgnoreMouseButton(object sender,
            MouseButtonEventArgs e)
        {
            // Climbs the visual tree from the clicked element to its enclosing TextBox; if the
            // source isn't a UIElement, the search ends at once and the click proceeds normally.
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is TextBox textBox)
                textBox.SelectAll();
        }
    }
}
