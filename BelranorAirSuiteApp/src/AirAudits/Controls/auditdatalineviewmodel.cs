/*
 * Holds one numbered line of raw audit data as cells and lets the user mark it as the starting
 * line, notifying listeners through IsStartingLineSet.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.CommandWpf;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    public class AuditDataLineViewModel : App.ViewModel.ValidatedViewModel2
    {
        public AuditDataLineViewModel(int lineNumber)
        {
            LineNumber = lineNumber;
        }

        public event EventHandler<AuditDataLineViewModel> IsStartingLineSet; 

        public int LineNumber { get; }
        public IList<string> Cells { get; set; }
        private bool _isStartingLine;

        public bool IsStartingLine
        {
            get => _isStartingLine;
            set
            {
                if (!Set(ref _isStartingLine, value)) return;
                OnIsStartingLineSet(this);
            }
        }

        protected virtual void OnIsStartingLineSet(AuditDataLineViewModel e)
        {
            // Only a change to true is announced; clearing the flag raises nothing, so listeners
            // hear only about the line that became the start.
            if (!IsStartingLine) return;
            IsStartingLineSet?.Invoke(this, e);
        }
    }
}
