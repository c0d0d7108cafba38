/*
 * Reads appSettings values through ConfigurationManager, treating a missing or empty entry as
 * absent and falling back to the caller's default. Typed reads pass the raw string and the default
 * to ObjectHelper.ConvertFromString, and the Required variants throw when nothing usable comes
 * back.
 */
using System;

namespace Soltera.Utilities.Configuration
{
    /// <summary>
    /// Deals with the applicaiton strings and required key 
    /// lookup and configuration values
    /// </summary>
    public static class ConfigurationHelper
    {

        public static string AppSettings(string sKey, string sDefault)
        {
            string sValue = System.Configuration.ConfigurationManager.AppSettings[sKey];
            // An empty string counts as missing, the same as an absent key.
            if (string.IsNullOrEmpty(sValue))
            {
                return sDefault;
            }
            return sValue;
        }

        public static string AppSettings(string sKey)
        {
            return AppSettings(sKey, null);
        }

        public static string RequiredAppSettings(string skey)
        {
            string sValue = AppSettings(skey);
            if (sValue == null)
            {
                throw new Exception(string.Format("Required key \"{0}\" is not found", skey));
            }
            return sValue;
        }

        public static T RequiredAppSettings<T>(string sKey)
        {
            T tValue = AppSettings<T>(sKey, default(T));
            // A stored value that converts to default(T), such as 0 for int, is treated as missing
            // and also throws.
            if (Equals(tValue, default(T)))
            {
                throw new Exception(String.Format("Missing required key \"{0}\"", sKey));
            }
            return tValue;
        }

        public static T AppSettings<T>(string sKey, T defaultValue)
        {
            string sValue = AppSettings(sKey);
            return ObjectHelper.ConvertFromString<T>(sValue, defaultValue);
        }
    }
}
