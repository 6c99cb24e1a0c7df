using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Sync
{
    /// <summary>
    /// Serializes queued items to JSON, with numbers rounded to 3 places, and posts them one at a
    /// time to a single endpoint.
    /// </summary>
    public class GenericSyncWorker<T> : IGenericSyncWorker<T>
    {
        private readonly BackgroundWorker _syncWorker;
        private readonly Queue<T> _queue;
        private readonly IAirSuiteSyncClient _airSuiteClient;
        private readonly string _endpoint;
        private readonly JsonSerializerSettings _settings;

        public GenericSyncWorker(IAirSuiteSyncClient airSuiteClient, string endpoint)
        {
            _airSuiteClient = airSuiteClient;
            _endpoint = endpoint;
            _syncWorker = new BackgroundWorker();
            _queue = new Queue<T>();
            _syncWorker.DoWork += SyncWorkerDoWork;

            _settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                Formatting = Formatting.None,
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                Converters = new List<JsonConverter>
                {
                    new RoundingJsonConverter(3)
                }
            };
        }

        public void Enqueue(T item)
        {
            lock (_queue)
            {
                _queue.Enqueue(item);
                // A worker that is already draining the queue will pick up this item, so only an
                // idle worker is started. It is marked busy before it starts, so an item enqueued
                // meanwhile does not start it a second time.
                if(IsBusy)
                {
                    return;
                }

                IsBusy = true;
            }

            _syncWorker.RunWorkerAsync();
        }

        public bool IsBusy { get; set; }

        private async void SyncWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                IsBusy = true;

                try
                {
                    // The item is dequeued only once it is sent. If AddAsync throws, that item and
                    // the ones behind it stay queued until the next Enqueue.
                    while (_queue.Count > 0)
                    {
                        T item;
                        lock (_queue) item = _queue.Peek();
                        var json = JsonConvert.SerializeObject(item, _settings);
                        await _airSuiteClient.AddAsync(json, _endpoint);
                        lock (_queue) _queue.Dequeue();
                    }
                }
                catch (Exception)
                {
                    //Don't want to lose items, we will try again on the next sync
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
