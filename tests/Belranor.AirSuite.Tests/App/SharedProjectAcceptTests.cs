/*
 * Runs the owner's accept of a finished shared project from MySharedProjectsViewModel end to end.
 * A real AirSuiteClient talks HTTP to an HttpListener on a free loopback port, which answers the
 * status list and the reviewer's copy from a route table. Every other collaborator is a StandIn
 * proxy that records its calls into one list and hands back the owned project, the profile or the
 * customer by return type. After LoadAsync builds the single row, the test runs the accept command
 * and waits for the row to leave IsInProgress. It then checks the recorded calls and their
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading.Tasks;
using Belranor.AirSuite.App.Projects.SharedProjects;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Repository.Projects;
using Belranor.AirSuite.Service.Blobs;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Users;
using Newtonsoft.Json;
using Xunit;

namespace Belranor.AirSuite.Tests.App
{
    /// <summary>
    /// The owner accepts a completed review on the dashboard's list of projects they shared.
    /// The list and the reviewer's copy come from a loopback listener standing where the web API
    /// is. The local project and customer, the sync, the data-file download and the unlock run
    /// stored procedures, blob storage and files, so they are stand-ins that keep every call.
    /// </summary>
    public class SharedProjectAcceptTests
    {
        [Fact]
        public async Task AcceptCompletedReview_SyncsTheReviewersCopyOverTheOwnersProject_ThenUnlocksIt()
        {
            var projectId = Guid.NewGuid();
            var copiedProjectId = Guid.NewGuid();
            var owned = new Project { Id = projectId, CustomerId = Guid.NewGuid(), UserProfileId = Guid.NewGuid() };
            var reviewed = new Project
            {
                Id = copiedProjectId,
                CustomerId = Guid.NewGuid(),
                Name = "Compressor room",
                AirAudit = new AirAudit
                {
                    Id = copiedProjectId,
                    ShiftSet = new ShiftSet(),
                    Site = new AuditSite { City = "Springfield" },
                    Utility = new AuditUtility { Name = "Demo Electric" },
                    Compressors = { new AuditCompressor { Name = "Reviewed", CompressorSpecs = new CompressorSpecs() } },
                    DataFiles = { new AuditDataFile { FileName = "room.csv", Channels = new List<DataFileChannelHeader>() } }
                }
            };
            // Keys are path plus query exactly as requested. The Guid is concatenated in its
            // default lower-case hyphenated form, which must match what the client sends.
            var routes = new Dictionary<string, object>
            {
                ["/api/projectuserstatuses"] = new[] { new ProjectUserStatusResponse { ProjectId = projectId, CopiedProjectId = copiedProjectId, StatusName = "Review Complete" } },
                ["/api/projects?projectId=" + copiedProjectId] = reviewed
            };
            var calls = new List<IMethodCallMessage>();
            var profile = new UserProfile { Id = owned.UserProfileId };
            var customer = new Customer { Id = owned.CustomerId, Name = "Acme" };

            // Binding port 0 lets the system pick a free port; the TCP listener is stopped at once
            // so HttpListener can take that port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var prefix = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}/";
            tcp.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            try
            {
                // The serve loop is not awaited; it runs alongside the test and ends after
                // answering as many requests as there are routes.
                _ = ServeAsync(listener, routes);
                var clientCache = new ClientCache();
                clientCache.GetClient().BaseAddress = new Uri(prefix + "api/");
                var viewModel = new MySharedProjectsViewModel(new AirSuiteClient(clientCache, null), StandIn.Of<ISharedProjectRepository>(calls),
                    StandIn.Of<IAuthenticationHelper>(calls, profile), StandIn.Of<IUserActivityService>(calls),
                    StandIn.Of<IProjectService>(calls, owned), StandIn.Of<ICustomerRepository>(calls, customer), StandIn.Of<IFileDownloader>(calls));
                await viewModel.LoadAsync();
                var row = viewModel.MySharedProjects.Single();
                var done = new TaskCompletionSource<bool>();
                // Any property change after which IsInProgress is false ends the wait, so the row
                // must raise PropertyChanged when it finishes.
                row.PropertyChanged += (sender, e) => { if (!row.IsInProgress) done.TrySetResult(true); };

                row.AcceptProjectCommand.Execute(null);

                // WhenAny against a 10-second delay acts as a timeout: if the delay wins, the
                // assertion fails instead of the test hanging.
                Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(10000)));
            }
            finally
            {
                listener.Close();
            }

            // Taking each TrackException argument as text makes a failure print the exceptions the
            // view model caught.
            Assert.Empty(calls.Where(c => c.MethodName == "TrackException").Select(c => c.Args[0].ToString()));
            // Only non-Get Async calls are compared, in call order. Reads may vary, but the sync
            // must precede the download and the download must precede the unlock.
            Assert.Equal(new[] { "FullSyncAsync", "DownloadProjectFilesAsync", "UnlockProjectAsync" },
                calls.Select(c => c.MethodName).Where(x => x.EndsWith("Async") && !x.StartsWith("Get")));
            var synced = (Project)calls.Single(c => c.MethodName == "FullSyncAsync").Args[0];
            // The synced project carries the owner's ids, while its content is the reviewer's
            // copy, as the compressor name shows.
            Assert.Equal(new[] { projectId, projectId, owned.CustomerId, owned.UserProfileId },
                new[] { synced.Id, synced.AirAudit.Id, synced.CustomerId, synced.UserProfileId });
            Assert.Equal("Reviewed", synced.AirAudit.Compressors.Single().Name);
            // The download gets the owner's customer name, the copied project's name, both ids and
            // the synced audit's data files.
            Assert.Equal(new object[] { "Acme", "Compressor room", copiedProjectId, projectId, synced.AirAudit.DataFiles },
                calls.Single(c => c.MethodName == "DownloadProjectFilesAsync").Args);
            Assert.Equal(new object[] { projectId, profile.Id }, calls.Single(c => c.MethodName == "UnlockProjectAsync").Args);
        }

        /// <summary>
        /// Answers each route once with its value as JSON.
        /// </summary>
        private static async Task ServeAsync(HttpListener listener, IDictionary<string, object> routes)
        {
            // One request is taken per route. A repeated request would find no loop left to answer
            // it, and a path missing from routes throws inside the discarded task.
            for (var i = 0; i < routes.Count; i++)
            {
                var context = await listener.GetContextAsync();
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(routes[context.Request.Url.PathAndQuery]));
                context.Response.ContentLength64 = bytes.Length;
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Keeps every call; a method gives the first of the results that fits its return type
        /// (wrapped in a Task when it returns one).
        /// </summary>
        private class StandIn : RealProxy
        {
            private readonly List<IMethodCallMessage> _calls;
            private readonly object[] _results;

            private StandIn(Type type, List<IMethodCallMessage> calls, object[] results) : base(type)
            {
                _calls = calls;
                _results = results;
            }

            public static T Of<T>(List<IMethodCallMessage> calls, params object[] results) =>
                (T)new StandIn(typeof(T), calls, results).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                _calls.Add(call);
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // For a generic return type, its first type argument is treated as the Task result
                // type. For a non-generic return type, the type itself is matched, so a void or
                // unmatched return gives null.
                var valueType = type.IsGenericType ? type.GetGenericArguments()[0] : type;
                // Results are matched in the order they were passed, so the first fitting result
                // wins when two would fit.
                var value = _results.FirstOrDefault(valueType.IsInstanceOfType);
                var result = type == typeof(Task) ? Task.CompletedTask
                    : type.IsGenericType ? typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(valueType).Invoke(null, new[] { value })
                    : value;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
