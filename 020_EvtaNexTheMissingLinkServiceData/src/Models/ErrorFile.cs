/*
 * Records one failed file's error message, failure date, file name, franchise name, source text
 * and user as public properties that XmlSerializer can write. The parameterless constructor exists
 * for serialization. The other constructors chain into the (filename, msg, userID, failDate)
 * constructor, which checks and sets the core fields, and the bundle overloads then fill
 * SourceData from the bundle's error string. Each non-empty constructor logs its start, and on an
 * exception it logs it and rethrows.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;


using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;

namespace EvtaNex.TheMissingLink.Service.DataModel.Models
{
    [Serializable]
    public class ErrorFile
    {
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Date of failure, not the current date
        /// </summary>
        [NonSerialized()]
        DateTime _failedDate;
        /// <summary>
        /// Binary serialization skips the backing field, so the date is lost there. XmlSerializer
        /// writes this string property instead, formatted MM/dd/yyyy with the time dropped.
        /// </summary>
        public string FailDate
        {
            get { return _failedDate.ToString("MM/dd/yyyy"); }
            // TryParse uses the current culture; an unreadable value leaves the field at
            // DateTime.MinValue, so the getter returns "01/01/0001".
            set { DateTime.TryParse(value, out _failedDate); }
        }

        public string FileName { get; set; }
        public string FranchiseName { get; set; }

        public string SourceData { get; set; }

        public string User { get; set; }

        public ErrorFile()
        {
            // This is here so that the object instance can be serialized inside of the ProcessingErrors
        }

        /// <summary>
        /// Null or empty filename or msg throws ArgumentNullException. A null userID becomes "no
        /// user noted", and a null failDate becomes today at midnight.
        /// </summary>
        public ErrorFile(string filename, string msg, string userID, DateTime? failDate) : this()
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (string.IsNullOrEmpty(filename)) throw new ArgumentNullException(nameof(filename));
                if (string.IsNullOrEmpty(msg)) throw new ArgumentNullException(nameof(msg));

                this.FileName = filename ?? string.Empty;
                this.ErrorMessage = msg ?? string.Empty;
                this.User = userID ?? "no user noted";
                // The date is turned into a current-culture string and read back through the
                // FailDate setter, so the stored value depends on that round trip parsing.
                FailDate = (failDate ?? DateTime.Now.Date).ToString();
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        } // .ctor

        /// <summary>
        /// processingBundle.User is read while chaining, so a null bundle fails before this body or
        /// its log line runs.
        /// </summary>
        public ErrorFile(string filename, string msg, IProcessingBundle processingBundle, DateTime? failDate)
            : this(filename, msg, processingBundle.User, failDate)
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The same error string the bundle produces is kept here as SourceData.
                SourceData = processingBundle.ToErrorString();
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        } // .ctor + processing bundle

        /// <summary>
        /// The base message is the exception's Message, so the exception must be non-null and its
        /// message non-empty, or chaining throws.
        /// </summary>
        public ErrorFile(string filename, IProcessingBundle processingBundle, Exception exception, DateTime? failDate)
            : this(filename, exception.Message, processingBundle.User, failDate)
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SourceData = processingBundle.ToErrorString();
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        } // .ctor + processing bundle

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }  // ToString

    } // class ErrorFile



}
