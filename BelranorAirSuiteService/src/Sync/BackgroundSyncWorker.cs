/*
 * Runs a full sync on a BackgroundWorker as soon as it is started, then again on a 15-minute
 * timer, and skips a tick while a previous sync is still running. Each run opens and disposes its
 * own unit of work and logs failures instead of rethrowing them.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Timers;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Users;

namespace Belranor.AirSuite.Service.Sync
{
    public class BackgroundSyncWorker : IBackgroundSyncWorker
    {
        private readonly BackgroundWorker _syncWorker;
        private readonly Timer _timer;
        private readonly ISyncService _syncService;
        private readonly IUserActivityService _activityService;

        public BackgroundSyncWorker(ISyncService syncService, IUserActivityService activityService)
        {
            _syncService = syncService;
            _activityService = activityService;

            _syncWorker = new BackgroundWorker();
            _syncWorker.DoWork += SyncWorkerOnDoWork;

            _timer = new Timer(1000 * 60 * 15); // 15 minutes
            _timer.Elapsed += TimerOnElapsed;
            _timer.AutoReset = true;
            // Enabling the timer here already starts it, so ticks can begin before Start is
            // called. Start only adds the immediate first run.
            _timer.Enabled = true;
        }

        private bool _isStarted;

        public void Start()
        {
            if (_isStarted)
            {
                return;
            }
            _isStarted = true;

            // run immediately
            _syncWorker.RunWorkerAsync();

            _timer.Start();
        }

        private void TimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // RunWorkerAsync throws if the worker is still busy, so an overlapping tick is dropped
            // and the next tick tries again.
            if (_syncWorker.IsBusy)
            {
                return;
            }
            _syncWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The handler blocks until the sync has finished. IsBusy therefore covers the whole
        /// sync.
        /// </summary>
        private void SyncWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                using (var uow = new UnitOfWork(new BelranorDataContext()))
                {
                    // GetAwaiter().GetResult() rethrows the original exception rather than an
                    // AggregateException, which lets the catch clauses below separate cancellation
                    // from other errors.
                    _syncService.SyncAllAsync(uow).GetAwaiter().GetResult();
                }
            }
            catch (TaskCanceledException e1)
            {
                // Cancellation is only recorded as an event, while other errors are also passed to
                // TrackException.
                _activityService.Event("TaskCanceledException:SyncAllAsync: " + e1.Message, "SyncWorkerOnDoWork");
            }
            catch (Exception e)
            {
                _activityService.Event("Error:SyncAllAsync: " + e.Message, "SyncWorkerOnDoWork");
                _activityService.TrackException(e);
            }
        }
    }
}
