/*
 * Backs a dialog that edits the color and width of one chart line. The constructor fills a palette
 * of eight hex colors and the widths 5 to 20, and sets the width to 5. SetCurrentLine must run
 * before SaveCommand, because saving writes into the line it stored and then raises
 * ColorChangeSaved with that same object. CancelCommand raises ColorChangeCancelled and leaves the
 * line unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.Controls.Utilities
{
    using EventArgs = System.EventArgs;
    public class ChartLineViewModel : ViewModelBase
    {
        #region Fields

        private ObservableCollection<string> _colors;
        private string _selectedColor;

        private ObservableCollection<int> _lineWidths;
        private int _selectedLineWidth;


        #endregion

        #region Constructor

        public ChartLineViewModel()
        {
            // The lists are filled here, so bindings have choices before any line is set;
            // SelectedColor stays null until SetCurrentLine.
            PopulateLists();
        }

        #endregion


        #region Events
        public event EventHandler<IReportChartLine> ColorChangeSaved;
        public event EventHandler ColorChangeCancelled;
        #endregion

        #region Properties


        // Holds the current line settings to be updated with the colors and widths
        public IReportChartLine CurrentLineSettings { get; set; }
        
        // Colors to populate color palette
        public ObservableCollection<string> Colors
        {
            get => _colors;
            set => Set(ref _colors, value);
        }

        // Current saved color
        public string SelectedColor
        {
            get => _selectedColor;
            set => Set(ref _selectedColor, value);
        }

        // Contains the list of line widths for charts
        public ObservableCollection<int> LineWidths
        {
            get => _lineWidths;
            set => Set(ref _lineWidths, value);
        }

        // Holds the current line width
        public int SelectedLineWidth
        {
            get => _selectedLineWidth;
            set => Set(ref _selectedLineWidth, value);
        }

        #endregion
      

        /// <summary>
        /// Populates the list of colors and line widths to use for the colors and line widths comboboxes
        /// </summary>
        private void PopulateLists()
        {
            var colors = new List<string>
            {
                "#4f81bd", "#c0504d", "#9bbb59", "#8064a2", "#772c2a", "#f79646", "#cbc923",
                "#276a7c"
            };

            Colors = new ObservableCollection<string>(colors);

            var widths = new List<int>
            {
                5,
                10,
                15,
                20
            };

            LineWidths = new ObservableCollection<int>(widths);

            // Defaults to the first width; SetCurrentLine replaces it with the line's own width.
            SelectedLineWidth = 5;
        }

        /// <summary>
        /// Writes the pending choices into the object given to SetCurrentLine, so the caller's line
        /// changes in place; CurrentLineSettings must be set first.
        /// </summary>
        public void SaveLineSettings()
        {
            CurrentLineSettings.Color = SelectedColor;
            CurrentLineSettings.LineWidth = SelectedLineWidth;
        }

        /// <summary>
        /// Sets the current line being updated for the color change
        /// </summary>
        public void SetCurrentLine(IReportChartLine selectedLine)
        {
            // The object is stored by reference, and edits only reach it when SaveLineSettings
            // runs.
            CurrentLineSettings = selectedLine;
            SelectedColor = selectedLine.Color;
            SelectedLineWidth = selectedLine.LineWidth;
        }

        public RelayCommand SaveCommand
        {
            get
            {
                // Each read of the property builds a new command; the save step runs before the
                // event, so handlers see the new values.
                return new RelayCommand(() =>
                {
                    SaveLineSettings();
                    OnColorChangeSaved(CurrentLineSettings);
                });
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                // Nothing is copied on cancel; the chosen color and width stay only in this view
                // model.
                return new RelayCommand(OnColorChangeCancelled);
            }
        }

        protected virtual void OnColorChangeSaved(IReportChartLine e)
        {
            // The null-conditional call lets the event fire with no subscribers.
            ColorChangeSaved?.Invoke(this, e);
        }

        protected virtual void OnColorChangeCancelled()
        {
            ColorChangeCancelled?.Invoke(this, EventArgs.Empty);
        }
    }
}
