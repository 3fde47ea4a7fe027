using System;
using System.Collections.Generic;
using Microsoft.Win32;
using EvtaNex.Logging;

namespace EvtaNex.CustomControls
{
    /// <summary>
    /// ODBC data sources as Windows keeps them in the registry.
    /// </summary>
    public static class Connectivity
    {
        /// <summary>
        /// Registry key whose values are the data source names, each holding its driver name.
        /// </summary>
        internal const string OdbcDataSourcesKey = @"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources";

        /// <summary>
        /// Lists the system data sources (HKLM) and then the user ones (HKCU), name to driver; a
        /// name found in both is listed once.
        /// </summary>
        public static Dictionary<string, string> ListODBCsources()
        {
            var sources = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                foreach (var hive in new[] { Registry.LocalMachine, Registry.CurrentUser })
                {
                    using (var key = hive.OpenSubKey(OdbcDataSourcesKey))
                    {
                        if (key == null) continue;

                        foreach (var name in key.GetValueNames())
                        {
                            if (!sources.ContainsKey(name)) sources.Add(name, Convert.ToString(key.GetValue(name)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ListODBCsources");
                throw;
            }

            return sources;
        }
    }
}
