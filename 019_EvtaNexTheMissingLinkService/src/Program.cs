/*
 * Starts the process by opening a file logger in the Data folder beside the executable, then
 * passes one TheMissingLinkService to ServiceBase.Run. Run blocks while the service control
 * manager calls OnStart and OnStop. Any startup exception is logged under "Main" and rethrown.
 */
using EvtaNex.InterFaces.TheMissingLink;
using System.ServiceProcess;
using EvtaNex.Logging.SeriLog;
using System;
using System.Reflection;
using System.IO;

namespace EvtaNex.TheMissingLink.Service
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        public static void Main()
        {
            try
            {
                string filename = "TMLSE_Log_.txt";
                string datafileName = Path.Combine(AppContext.BaseDirectory, "Data", filename);
                //Initialize the Logger
                SeriLogLogging.Init(true, datafileName, true);
                SeriLogLogging.WriteLine(string.Format($"{EvtaNex.Common.Descriptor.Messages.LogStartMethodNew} {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}"));
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[]
                {
                    new Controller.TheMissingLinkService()
                };
                // Run only returns once the service has stopped, and it needs the process to have
                // been launched by the service control manager.
                ServiceBase.Run(ServicesToRun);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "Main");
                throw;
            }
        }
    }
}
