/*
 * Wraps a Crystal report command-line base class so that its operations report failure through an
 * ErrHandler result instead of throwing. Callers fill the base parameter dictionary from parallel
 * key and value arrays, then show or run the report. Each wrapper returns error number 0 on
 * success, or an ErrorNumbers code with the exception text on failure. Company data has to come
 * through construction, because the setter here cannot be called from compiled code.
 */
using ECR.Common.Descriptor;
using ECR.DataModel.Models;
using ECRViewer2018.BAL;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using EvtaNex.Data;
using EvtaNex.ErrHandler;
using EvtaNex.Logging;
using EvtaNex.SMTP;

namespace ECR.Helper
{
    public class CommandLineCrystal : CmdLineCrystal
    {
        /// <summary>
        /// The Obsolete attribute has error set to true, so any call to this method is a compile
        /// error. The body copies the given company fields onto base.CompanyData and treats any
        /// non-empty result from CopyTo as a failure, which it returns as CouldNotSetCompanyData
        /// with the exception message.
        /// </summary>
        [Obsolete(message: "Set Company Data must be done via constructor.  The RAS won't let you update the formula field after the reportdocument has been loaded.  (best guess anyway).", error: true)]
        internal ErrHandler SetCompany(CompanyClass companyClass)
        {
            Logger.WriteLine(LogLine.Method, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            ErrHandler errHandler;

            try
            {
                var ret = EvtaNex.Data.Common.CopyTo(companyClass, base.CompanyData, null);
                if (ret.Count() != 0)
                {
                    throw new Exception(string.Format(ECR.Common.Descriptor.Messages.ExceptionCopyToErrorParm1, MethodBase.GetCurrentMethod().Name));
                }

                Logger.WriteLine(LogLine.Method, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

                errHandler = new ErrHandler
                {
                    ErrNumber = 0
                };
            }
            catch (Exception ex)
            {
                Logger.WriteLine(LogLine.Exception, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType, ex.Message);

                errHandler = new ErrHandler()
                {
                    ErrNumber = ErrorNumbers.CouldNotSetCompanyData,
                    ErrMsg = ex.Message,
                    ErrorCategory = ErrorNumbers.GetErrorMessage(ErrorNumbers.CouldNotSetCompanyData)
                };
            }

            return errHandler;
        }

        /// <summary>
        /// Adds the given keys and values to base.ParmDic
        /// </summary>
        /// <returns>Err structure</returns>
        public ErrHandler PopulateParmDictionary(string[] dicKeys, string[] dicValues)
        {
            try
            {
                // Null or mismatched arrays throw into the catch below, so the caller gets an
                // ErrHandler rather than an exception.
                if (dicKeys == null)
                {
                    throw new ArgumentException(nameof(dicKeys));
                }

                if (dicValues == null)
                {
                    throw new ArgumentNullException(nameof(dicValues));
                }

                // For example, 3 keys and 2 values throw here with actual value 3 and message
                // ":2", which comes back as ParmDicPopulateFailure followed by that text.
                if (dicValues.Count() != dicKeys.Count())
                {
                    throw new ArgumentOutOfRangeException(nameof(dicKeys), dicKeys.Count(),
                        $":{dicValues.Count()}");
                }

                int x = 0;
                // Pairs go in by index. If Add throws part-way, nothing here removes the pairs
                // already added, so base.ParmDic can be left partly filled.
                for (; x < dicKeys.Length; x++)
                {
                    base.ParmDic.Add(dicKeys[x], dicValues[x]);
                }

                return new ErrHandler(0, string.Empty);
            }
            catch (Exception e)
            {
                return new ErrHandler(ErrorNumbers.ParmDicPopulateFailure,
                    ErrorNumbers.GetErrorMessage(ErrorNumbers.ParmDicPopulateFailure) + " " + e.Message);
            }
        }

        /// <summary>
        /// This `Log' gives valuable information about the email.transmission. This is for debugging! 
        /// </summary>
        /// <param name="logFile">file string</param>
        /// <returns>Err structure</returns>
        public ErrHandler OpenEmailLog(string logFile)
        {
            // A missing file is reported as FileNotFound with the path appended, before any
            // process is started.
            if (!File.Exists(logFile))
            {
                return new ErrHandler(ErrorNumbers.FileNotFound,
                    ErrorNumbers.GetErrorMessage(ErrorNumbers.FileNotFound) + " " + logFile);
            }

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = "notepad.exe"; //Opening filename. Notepad could be changed to any text processing program.
                psi.Arguments = logFile;
                // The log path itself is passed to Process.Start, and a failure to start is logged
                // and returned as CouldNotOpenLogFile.
                Process.Start(logFile); //opens log file

                return new ErrHandler(0, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(OpenEmailLog));
                return new ErrHandler(ErrorNumbers.CouldNotOpenLogFile, ex.Message);
            }
        }

        /// <summary>
        /// Invokes base.Show()
        /// </summary>
        /// <returns>Err structure</returns>
        public ErrHandler Show()
        {
            try
            {
                // Exceptions from the base viewer are logged and turned into ShowFailure with the
                // exception message.
                base.Show();
                return new ErrHandler(0, string.Empty);
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, nameof(Show));
                return new ErrHandler(ErrorNumbers.ShowFailure, e.Message);
            }
        }

        /// <summary>
        /// Delegates straight to the base implementation, so its result passes through unchanged.
        /// </summary>
        public override ErrHandler RunReport(Smtp smtp)
        {
            return base.RunReport(smtp);
        }

    }

}
