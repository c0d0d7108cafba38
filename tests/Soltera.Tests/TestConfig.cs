using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Soltera.Tests
{
    /// <summary>
    /// Points ConfigurationManager at the tests' own config file before its first use: under the
    /// test host it would otherwise read the host's.
    /// </summary>
    internal static class TestConfig
    {
        [ModuleInitializer]
        internal static void UseTestConfig()
        {
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", Path.Combine(AppContext.BaseDirectory, "Soltera.Tests.dll.config"));
        }
    }
}
