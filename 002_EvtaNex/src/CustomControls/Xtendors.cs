/*
 * Extension that makes sure an appSettings entry for the system database exists and returns its
 * value. After checking its arguments, it looks up the named client settings section and returns
 * null, changing nothing, if that section is absent. Otherwise it adds a settings element to the
 * section if the section is empty and adds the appSettings entry with the default value if it is
 * missing. It then returns the entry's value. Changes are made only in memory, since nothing here
 * saves the configuration. Any exception is logged and rethrown.
 */
namespace EvtaNex.CustomControls
{
    using System;
    using System.Configuration;
    using EvtaNex.Common.Descriptor;
    using EvtaNex.Logging;
    using EvtaNex.CustomControls.Descriptor;
    using EvtaNex.Shared;

    public static class Xtendors
    {
        public static String GetUserDsn(this Configuration config, String section, String setting, String defaultSystemDatabase)
        {
            try
            {
                if (String.IsNullOrEmpty(defaultSystemDatabase))
                {
                    // The single-string constructor of ArgumentNullException takes the text as the
                    // parameter name, not as the message.
                    throw new ArgumentNullException("Default Value for System Database is null or empty");
                }

                if (String.IsNullOrEmpty(section))
                {
                    throw new ArgumentNullException("Xml section is null or empty -- required");
                }

                if (String.IsNullOrEmpty(setting))
                {
                    throw new ArgumentNullException("Xml setting is null or empty -- required");
                }

                String returnvalue = null;

                // If the section exists but is of another type, the cast throws
                // InvalidCastException, which the catch below logs and rethrows.
                var sectionName = (ClientSettingsSection)config.GetSection(section);

                if (sectionName == null)
                {
                    return returnvalue;
                }


                if (sectionName.Settings.Count == 0)
                {
                    // The added element has only a name and a serialization mode; no value is
                    // assigned to it.
                    sectionName.Settings.Add(new SettingElement(Common.GetEnumDescription(AppSettingsTypes.SYSDB), SettingsSerializeAs.String));
                }

                // An empty appSettings gets the key here, so the check below finds it and does not
                // add it twice.
                if (config.AppSettings.Settings.Count == 0)
                {
                    config.AppSettings.Settings.Add(Common.GetEnumDescription(AppSettingsTypes.SYSDB), defaultSystemDatabase);
                }

                // Covers an appSettings that holds other keys but not this one. An existing value,
                // say "X", is kept, and the default is ignored.
                if (config.AppSettings.Settings[Common.GetEnumDescription(AppSettingsTypes.SYSDB)] == null)
                {
                    config.AppSettings.Settings.Add(Common.GetEnumDescription(AppSettingsTypes.SYSDB), defaultSystemDatabase);
                }

                if (config.AppSettings.Settings[Common.GetEnumDescription(AppSettingsTypes.SYSDB)] != null)
                {
                    // Because the entry is guaranteed to exist by this point, the method returns a
                    // non-null string whenever the section was found.
                    returnvalue = config.AppSettings.Settings[Common.GetEnumDescription(AppSettingsTypes.SYSDB)].Value ?? string.Empty;
                }

                return returnvalue;

            }

            catch (Exception e)
            {
                // The method name tags the log entry, and the bare throw then rethrows the
                // original exception with its stack trace.
                Logger.WriteLineException(e, "GetUserDsn");
                throw;
            }
        }
    }
}
