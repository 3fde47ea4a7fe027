/*
 * Maps integer error codes to message text: the public code fields seed a private dictionary, and
 * GetErrorMessage looks a code up there, with generated text for unknown codes.
 */
using System.Collections.Generic;
using ECR.Common.Descriptor;

namespace ECR.Common.Descriptor {
  public static class ErrorNumbers {

    public static int Okay = 0;
    public static int GenericFailure = -1;
    public static int ParmDicPopulateFailure = 22010;
    public static int FileNotFound = 22011;
    public static int CouldNotOpenLogFile = 22012;
    public static int CouldNotOpenReportFile = 22013;
    public static int ShowFailure = 22014;
    public static int CouldNotRunReport = 22015;
    public static int CouldNotSetCompanyData = 22016;
    public static int MessagesClassNull = 22017;
    public static int GetMessageFailed = 22018;

    /// <summary>
    /// The dictionary is built once, when the class is first used, from the field values at that
    /// moment. Changing a field later does not rekey it, and two codes with equal values make the
    /// initializer throw.
    /// </summary>
    private static readonly Dictionary<int, string> ErrorMessages = new Dictionary<int, string>
     {
       {Okay, string.Empty },
       { GenericFailure, "Genric Failure" },
       { ParmDicPopulateFailure, "Could not populate CRViewer2018 ParmDic." },
       {FileNotFound, "File Not Found." },
       {CouldNotOpenLogFile, "Could not open the log file." },
       {CouldNotOpenReportFile, "Could not open the report file." },
       {ShowFailure, "Show() Failed." },
       {CouldNotRunReport, "Could not run report."},
       {CouldNotSetCompanyData, "Could not set the Company Data on the report." },
       {MessagesClassNull, "GetMessage returned a null." },
       {GetMessageFailed, "GetMessage() failed." }
     };

    public static string GetErrorMessage(int errNumber)
    {
      string strRetValue;

      // For example, 22011 yields "File Not Found.", 0 yields an empty string, and 99 yields the
      // fallback text ending in 99.
      if (!ErrorMessages.TryGetValue(errNumber, out strRetValue))
        strRetValue = string.Format("No Error Found in ErrorNumbers Class. for error number {0}", errNumber);

      return strRetValue;

    }
  }
}
