/*
 * Defines the COM contract for an error record and its XML log. The properties carry one error's
 * details, the in-memory XDocument and the log path, and the methods initialise the log, append
 * entries, save it and show a report over it.
 */
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace EvtaNex.Descriptor
{
    [Guid("D5946B16-E988-41F7-9BD5-E67760862010")]
    public interface IErrHandler
    {

        /// <summary>
        /// Explicit DispId values fix the dispatch numbers that late-bound clients call through, so
        /// renumbering them would break those callers.
        /// </summary>
        [DispId(1)]
        string ImportID { get; set; }

        [DispId(2)]
        string DataLocation { get; set; } //  Where is the data thats being validated

        [DispId(3)]
        int ErrNumber { get; set; }

        [DispId(4)]
        string ErrMsg { get; set; }

        [DispId(5)]
        XDocument MyXml { get; set; }

        [DispId(6)]
        int RecordType { get; set; }

        [DispId(7)]
        string ErrorCategory { get; set; }

        [DispId(8)]
        string ErrCode { get; set; }

        [DispId(9)]
        int RecordNumber { get; set; }

        [DispId(10)]
        string GPErrLogLocation { get; set; }

        [DispId(11)]
        string ErrLogLocation { get; set; }

        [DispId(12)]
        string HelpVersion();
        void GPShowErrorReport(string xmlDataLocation, bool showNonErrors = true);

        void GPHandleError(EvtaNex.ErrHandler.ErrHandler myErr);
        void GPAppendError(EvtaNex.ErrHandler.ErrHandler myErr);

        void GPInit();
        void GPInit(string value);
        void GPWrriteError(EvtaNex.ErrHandler.ErrHandler myErr);

    }
}
