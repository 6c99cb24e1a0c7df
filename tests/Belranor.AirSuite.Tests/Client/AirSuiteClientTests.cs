/*
 * Checks the API client's user lookup against a one-shot HTTP listener on loopback. Each test
 * passes a status, a body and a callback to CallInClientDomain. That helper picks a free port and
 * saves a copy of the test config whose ApiBaseAddress points there. It then runs the static
 * callback in a fresh AppDomain built on that copy. The callback leaves the client's response in
 * the domain's data as JSON, and the helper parses it back into a JObject for the assertions.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Belranor.AirSuite.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Belranor.AirSuite.Tests.Client
{
    /// <summary>
    /// The client against a loopback listener standing where the web API is. The client runs in
    /// its own AppDomain whose config holds the listener's address as ApiBaseAddress, because a
    /// loaded appSettings section is not reread under Mono.
    /// </summary>
    public class AirSuiteClientTests
    {
        [Fact]
        public void GetAirSuiteUser_SendsBearerGet_AndParsesProfile()
        {
            // Set by the listener task, which has finished before CallInClientDomain returns, so
            // the asserts below see the request.
            HttpListenerRequest seen = null;
            var response = CallInClientDomain(200, "{\"ObjectId\":\"obj-1\",\"Email\":\"a@b.com\",\"IsAuthorized\":true}",
                request => seen = request, GetAirSuiteUser);

            Assert.Equal("GET", seen.HttpMethod);
            Assert.Equal("/api/airsuiteusers", seen.Url.AbsolutePath);
            Assert.Equal("Bearer token-1", seen.Headers["Authorization"]);
            Assert.False((bool)response["IsError"] || (bool)response["IsNotFound"]);
            Assert.Equal("obj-1", (string)response["UserProfile"]["ObjectId"]);
            Assert.Equal("a@b.com", (string)response["UserProfile"]["Email"]);
            Assert.True((bool)response["UserProfile"]["IsAuthorized"]);
        }

        [Fact]
        public void GetAirSuiteUser_NotFound_IsFlaggedAsNotFound()
        {
            // A 404 with an empty body, which the client must turn into a not-found flag and a
            // null profile rather than an error.
            var response = CallInClientDomain(404, string.Empty, request => { }, GetAirSuiteUser);

            Assert.True((bool)response["IsNotFound"]);
            Assert.False((bool)response["IsError"]);
            Assert.Equal(JTokenType.Null, response["UserProfile"].Type);
        }

        /// <summary>
        /// Runs in the client's AppDomain and leaves the answer there as JSON.
        /// </summary>
        private static void GetAirSuiteUser()
        {
            var clientCache = new ClientCache();
            clientCache.SetAuthorizationHeader("token-1");
            // DoCallBack takes a synchronous delegate, so the async call is blocked on here; the
            // response crosses back to the test's domain only as a JSON string.
            var response = new AirSuiteClient(clientCache, null).GetAirSuiteUser().GetAwaiter().GetResult();
            AppDomain.CurrentDomain.SetData("response", JsonConvert.SerializeObject(response));
        }

        /// <summary>
        /// Serves one request with the given status and body while call runs in a new AppDomain,
        /// and hands the request to seen.
        /// </summary>
        private static JObject CallInClientDomain(int status, string body, Action<HttpListenerRequest> seen, CrossAppDomainDelegate call)
        {
            // Binding port 0 lets the system pick a free port; the listener is stopped at once so
            // HttpListener can take that port for the prefix.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var prefix = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}/";
            tcp.Stop();

            var config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            // Single throws unless the test config has exactly one ApiBaseAddress entry; the
            // client's base address becomes the prefix plus api/.
            config.Descendants("add").Single(x => (string)x.Attribute("key") == "ApiBaseAddress").SetAttributeValue("value", prefix + "api/");
            var configFile = Path.GetTempFileName();
            config.Save(configFile);

            var domain = AppDomain.CreateDomain("client", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configFile
            });
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            try
            {
                // Started before DoCallBack, so the listener is waiting when the client's request
                // arrives; it answers exactly one request and then closes the response.
                var serve = Task.Run(async () =>
                {
                    var context = await listener.GetContextAsync();
                    seen(context.Request);
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.StatusCode = status;
                    context.Response.ContentLength64 = bytes.Length;
                    await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                    context.Response.Close();
                });

                // Returns once the callback has stored its response; Wait then rethrows any
                // exception from the serving task.
                domain.DoCallBack(call);
                serve.Wait();
                return JObject.Parse((string)domain.GetData("response"));
            }
            finally
            {
                // Runs even when the call, the serving task or the parse throws, so the listener
                // is closed, the client domain unloaded and the temporary config deleted every
                // time.
                listener.Close();
                AppDomain.Unload(domain);
                File.Delete(configFile);
            }
        }
    }
}
