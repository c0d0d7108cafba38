using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace Soltera.Tests
{
    /// <summary>
    /// Writes the tests' config, with BaseURL on a free loopback port for the stand-in gateway,
    /// and points ConfigurationManager at it before its first use: under the test host it would
    /// otherwise read the host's.
    /// </summary>
    internal static class TestConfig
    {
        internal static string BaseURL;

        [ModuleInitializer]
        internal static void UseTestConfig()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            BaseURL = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            string path = Path.Combine(AppContext.BaseDirectory, "Soltera.Tests.config");
            File.WriteAllText(path, "<configuration><appSettings>"
                + "<add key=\"Soltera.Web.Client.AccountID\" value=\"demo-account\" />"
                + "<add key=\"Soltera.Web.Client.AccessKey\" value=\"demo-key\" />"
                + "<add key=\"Soltera.Web.Client.BaseURL\" value=\"" + BaseURL + "\" />"
                + "</appSettings></configuration>");
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", path);
        }
    }
}
