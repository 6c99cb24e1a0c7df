using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Service.Sync;
using Xunit;

namespace Belranor.AirSuite.Tests.Service
{
    public class GenericSyncWorkerTests
    {
        /// <summary>
        /// Two items enqueued back to back start the worker once; the first post fails, so both stay queued
        /// and go out, in order, with the next item.
        /// </summary>
        [Fact]
        public async Task ItemsEnqueuedBackToBack_AreAllSent_AfterAFailedPost()
        {
            var client = new Client();
            var worker = new GenericSyncWorker<string>(client, "items");

            worker.Enqueue("a");
            worker.Enqueue("b");
            await Until(() => !worker.IsBusy);
            worker.Enqueue("c");
            await Until(() => client.Sent.Count == 3);

            Assert.Equal(new[] { "\"a\"", "\"b\"", "\"c\"" }, client.Sent);
        }

        private static async Task Until(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.Elapsed < TimeSpan.FromSeconds(10)) await Task.Delay(10);
        }

        /// <summary>
        /// The web API: each post takes 50 ms, and the first one fails.
        /// </summary>
        private class Client : IAirSuiteSyncClient
        {
            private bool _failed;
            public readonly List<string> Sent = new List<string>();

            public async Task AddAsync(string data, string endpoint)
            {
                await Task.Delay(50);
                if (!_failed)
                {
                    _failed = true;
                    throw new HttpRequestException("offline");
                }
                Sent.Add(data);
            }

            public void SetAuthorizationHeader(string token) { }
        }
    }
}
