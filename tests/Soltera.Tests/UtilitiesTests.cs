/*
 * Checks the configuration, conversion and event-clearing helpers. The config values come from the
 * file that TestConfig's module initializer writes before any test runs.
 */
using System;
using System.Collections.Generic;
using Soltera.Utilities;
using Soltera.Utilities.Configuration;
using Xunit;

namespace Soltera.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void RequiredAppSettings_ReadsTheConfigFile_AndThrowsNamingAMissingKey()
        {
            Assert.Equal("demo-account", ConfigurationHelper.RequiredAppSettings("Soltera.Web.Client.AccountID"));
            // Assert.Throws needs the exact type Exception, and the message must name the missing
            // key.
            var missing = Assert.Throws<Exception>(() => ConfigurationHelper.RequiredAppSettings("Soltera.Web.Client.Missing"));
            Assert.Contains("Soltera.Web.Client.Missing", missing.Message);
        }

        [Fact]
        public void ConvertFromString_ConvertsOrFallsBackToTheDefault()
        {
            Assert.Equal(42, ObjectHelper.ConvertFromString<int>("42"));
            Assert.Equal(-1, ObjectHelper.ConvertFromString("forty", -1));
            int value;
            Assert.False(ObjectHelper.TryConvertFromString("forty", out value));
            Assert.Throws<NotSupportedException>(() => ObjectHelper.ConvertTo<int>("forty"));

            KeyValuePair<int, int> pair;
            // Values that cannot be converted give false from the Try forms and
            // NotSupportedException from ConvertTo.
            Assert.False(ObjectHelper.TryConvertFromString("1", out pair));
            Assert.False(ObjectHelper.TryConvertTo(new object(), out value));
            Assert.Throws<NotSupportedException>(() => ObjectHelper.ConvertTo<int>(new object()));
        }

        [Fact]
        public void RemoveEventSubscribers_LeavesTheCallersHandlerEmpty()
        {
            EventHandler<EventArgs> handler = null;
            handler += (sender, e) => { };
            handler += (sender, e) => { };

            // The handler is passed by ref, so the caller's own variable must end up null.
            ObjectHelper.RemoveEventSubscribers(ref handler);

            Assert.Null(handler);
        }
    }
}
