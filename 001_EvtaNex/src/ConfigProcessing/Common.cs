/*
 * Checks that a config file exists on disk and that its Config element declares the Client and
 * Version expected by a ConfigFileInfo. VerifyConfig is an extension method. It rejects an empty
 * or null path, loads the XML, builds a value from each Config element's Client and Version
 * attributes, and compares the single result with the expected values. It returns true on a match
 * and throws otherwise.
 */
#region Imports

using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Attributes;

#endregion Imports

namespace EvtaNex.ConfigProcessing
{
    public static class Common
    {
        [ExtendedDebug(true, false)]
        public static bool VerifyConfig(this ConfigFileInfo configInfo)
        {
			Logging.SeriLog.SeriLogLogging.WriteLine($"VerifyConfig(ConfigFileInfo configInfo)");

            try
            {
                if(configInfo.ConfigFile == string.Empty || configInfo.ConfigFile == null)
                {
                    throw new ArgumentException("configFilename");
                }
              
                string client = configInfo.Client;
                string version = configInfo.Version;

                if(!File.Exists(configInfo.ConfigFile))
                {
                    throw new ApplicationException("Config file: " + configInfo.ConfigFile + " does not exist.");
                }

                XDocument doc = XDocument.Load(configInfo.ConfigFile);

                var ve = from c in doc.Descendants("Config")
                         select (new q<string, string>(c.Attribute("Client").Value, c.Attribute("Version").Value));
             
				// This line enumerates the query first. A Config element lacking either attribute
				// throws here, because Value is read on a null attribute.
				Logging.SeriLog.SeriLogLogging.WriteLine($"\tClient Passed:{ve?.SingleOrDefault()?.client}, Client Expected: {client}");

				// With no Config element, SingleOrDefault yields null, and the comparison fails
				// for any non-null expected client. With two or more Config elements,
				// SingleOrDefault throws instead.
				if (ve.SingleOrDefault()?.client != client || ve.SingleOrDefault()?.version != version)
				{
					throw new ApplicationException("The Config file is not the correct structure.");
				}   

			    return true;
            }
            catch(Exception)
            {
                throw;
            }
        }
    }
}
