/*
 * Exposes the error log to COM clients as an object holding one error's fields, the XML document
 * and the log path. Each GP method passes a handler to the matching ErrHelper routine; on failure
 * it logs the exception, calls Common.StandardErrorMessage and rethrows. GPInit starts an empty
 * log, GPAppendError loads, extends and saves it one error at a time, and GPShowErrorReport reads
 * the saved file.
 */
namespace EvtaNex.ErrHandler
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;
    using BAL;
    using Common;
    using Descriptor;
    using Shared;
    using Logging;
    using Exp = Exceptions;
    using Msg = Common.Descriptor.Messages;

    /// <summary>
    /// ClassInterfaceType.None means COM clients reach members only through IErrHandler, so public
    /// members outside it, such as the two-argument GPAppendError, are visible to .NET callers
    /// only.
    /// </summary>
    [Guid("48AF138E-7E2D-414B-9989-8F8B2FF9A295")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ErrHandlerEvents))]
    public class ErrHandler : IErrHandler
    {
        #region Constants

        /// <summary>
        /// File name appended to the default log folder; it has no extension.
        /// </summary>
        internal const string xmlErrorLog = "xmlErrorLog";

        #endregion

        #region Public Members

        /// <summary>
        /// ErrNumber and ErrMsg read and write these fields, so both names hold the same values.
        /// </summary>
        public int ErrorNumber;
        public string ErrorMessage;

        #endregion

        #region IErrHandler
        public string ImportID { get; set; }
        public string DataLocation { get; set; }
        public int ErrNumber
        {
            get { return ErrorNumber; }
            set { ErrorNumber = value; }
        }
        public string ErrMsg
        {
            get { return ErrorMessage; }
            set { ErrorMessage = value; }
        }
        public XDocument MyXml { get; set; }
        public int RecordType { get; set; }
        public string ErrorCategory { get; set; }
        public string ErrCode { get; set; }
        public int RecordNumber { get; set; }
        /// <summary>
        /// Alias for ErrLogLocation with the same getter and setter.
        /// </summary>
        public string GPErrLogLocation
        {
            get { return ErrLogLocation; }
            set { ErrLogLocation = value; }
        }
        /// <summary>
        /// Returns the set path or, when none is set, Path.Combine of the folder of ai.FilePath,
        /// ai.Name and xmlErrorLog. Example: FilePath C:\App\Tools.dll and Name Tools give
        /// C:\App\Tools\xmlErrorLog. Setting null or empty brings the default back.
        /// </summary>
        public string ErrLogLocation
        {
            get
            {
                if (string.IsNullOrEmpty(errorLogLocation))
                {
                    var ai = new AssemblyInfoHelper(typeof(ErrHandler));
                    return System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ai.FilePath), ai.Name), xmlErrorLog);
                }
                else
                    return errorLogLocation;
            }
            set { errorLogLocation = value; }
        }

        /// <summary>
        /// Internal so ErrHelper.Init can set the path directly on its own handler.
        /// </summary>
        internal string errorLogLocation = string.Empty;

        #endregion

        #region Constructors

        public ErrHandler()
        {
        }

        /// <summary>
        /// Fills only the number and message; the log path stays at its default.
        /// </summary>
        public ErrHandler(int criticalError, string message)
        {
            ErrorNumber = criticalError;
            ErrorMessage = message;
        }

        #endregion

        #region Public Methods

        public string HelpVersion()
        {
            var ai = new AssemblyInfoHelper(typeof(ErrHandler));

            return string.Format("Dll Version {0}", ai.AssemblyVersion);
        }

        /// <summary>
        /// Deletes and recreates the log at ErrLogLocation with an empty root.
        /// </summary>
        public void GPInit()
        {
            try
            {
                EvtaNex.ErrHandler.BAL.ErrHelper.Init(ErrLogLocation);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, memberName: "GPInit");
                Common.StandardErrorMessage(ex);
                throw;
            }
        }
        /// <summary>
        /// The new path is stored only after Init succeeds, so a failed call keeps the previous
        /// location.
        /// </summary>
        public void GPInit(string value)
        {
            try
            {
                EvtaNex.ErrHandler.BAL.ErrHelper.Init(value);
                ErrLogLocation = value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, memberName: "GPInit");
                Common.StandardErrorMessage(ex);
                throw;
            }
        }
        /// <summary>
        /// Works on the handler passed in, not on this instance, and changes only its MyXml in
        /// memory; GPWrriteError saves it, since an append reloads the file first.
        /// </summary>
        public void GPHandleError(ErrHandler myErr)
        {
            try
            {
                EvtaNex.ErrHandler.BAL.ErrHelper.HandleError(ref myErr);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, memberName: "GPHandleError");
                Common.StandardErrorMessage(ex);
                throw;
            }
        }
        /// <summary>
        /// Loads the passed handler's log, files its error and saves; a one-argument call binds
        /// here rather than to the overload with a default flag.
        /// </summary>
        public void GPAppendError(ErrHandler myErr)
        {
            try
            {
                EvtaNex.ErrHandler.BAL.ErrHelper.AppendError(ref myErr);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, memberName: "GPAppendError");
                Common.StandardErrorMessage(ex);
                throw;
            }
        }

        /// <summary>
        /// With handleErr false the log is only reloaded and saved, or created when missing.
        /// </summary>
        public void GPAppendError(ErrHandler myErr, bool handleErr = false)
        {
            try
            {
                EvtaNex.ErrHandler.BAL.ErrHelper.AppendError(ref myErr, handleErr);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, memberName: "GPAppendError");
                Common.StandardErrorMessage(ex);
                throw;
            }
        }
        /// <summary>
        /// Saves myErr's current MyXml over its log file.
        /// </summary>
        public void GPWrriteError(ErrHandler myErr)
        {
            try
            {
                EvtaNex.ErrHandler.BAL.ErrHelper.WriteLog(myErr);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, memberName: "GPWrriteError");
                Common.StandardErrorMessage(ex);
                throw;
            }
        }
        /// <summary>
        /// Writes a timestamped start line to the log before showing the report.
        /// </summary>
        public void GPShowErrorReport(string xmlDataLocation, bool showNonErrors = true)
        {
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}",
                DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"),
                Msg.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType),
                "GPShowErrorReport");
            try
            {
                EvtaNex.ErrHandler.BAL.ErrHelper.ShowErrorReport(xmlDataLocation, showNonErrors);
            }
            catch (Exp.DataSetEmptyException)
            {
                // An empty error log is not an error to the caller: an information box is shown
                // and the method returns normally, while all other failures are logged and
                // rethrown.
                System.Windows.Forms.MessageBox.Show("Nothing to report in error log.", Msg.CaptionInformation,

                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, memberName: "GPShowErrorReport");
                Common.StandardErrorMessage(ex);
                throw;
            }
        }
        #endregion
    }
}
