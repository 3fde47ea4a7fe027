using System;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using EvtaNex.Logging;
using EvtaNex.Formatting;
using ECR.Common.Descriptor;
using EvtaNex.Common.Descriptor;
using EvtaNex.Shared;

namespace ECR.Common {
  public static class Extenders {

    /// The function checks if the string contains a valid email address.
    ///
    /// Parameters:
    ///
    ///   tEmail - a string containing the email address to be validated.
    ///
    /// Returns:
    ///
    ///   True/False - Returns a Boolean value indicating whether the string passed as a parameter
    ///   is a valid email or not.  This is determined by passing the string throuth to regular
    ///   expressions.
    ///
    /// Notes:
    ///
    ///   Regular Expressions are a powerful technology that can help developers match and extract
    ///   values based on patterns defined by special pattern matching syntax.
    ///
    public static bool IsValidEmail(this string tEmail)
    {
      Logger.WriteLine("Starting - {0} Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
      try
      {
        // The first pattern needs a letter at the start and a letter or digit before the @, and a
        // letter-only top-level part. Only when it fails is the second, lowercase-only pattern
        // tried, so either match is accepted.
        Regex strRegEx1 = new Regex(@"^[a-zA-Z][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$");
        // A null tEmail makes IsMatch throw; the exception is logged and rethrown.
        if (!strRegEx1.IsMatch(tEmail))
        {
          // The {2,4} limit means a final part longer than four letters fails this pattern and
          // only passes the first one.
          Regex strRegEx2 = new Regex(@"^[_a-z0-9-]+(\.[_a-z0-9-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*(\.[a-z]{2,4})$");
          return strRegEx2.IsMatch(tEmail);
        }
        return true;
      }
      catch (Exception ex)
      {
        Logger.WriteLine("Error: {0}\r\nStack Trace: {1}", ex.Message, ex.StackTrace);
        throw;
      }

    }

    /// The function takes a new extension and filename as parameters and returns the file name
    /// with the new extension.
    ///
    /// Parameters:
    ///
    ///   ext - This is a string value representing the new file extension that will replace
    ///   the current file extension of the file specified in the "filename" parameter.
    ///   filename - The filename parameter is a string that represents the name of the file whose
    ///   extension is to be changed.
    ///
    /// Returns:
    ///
    ///   a string that represents the filename with the file extension changed to the specified
    ///   value.
    ///
    public static string ChangeFileExtension(this string ext, string filename)
    {
      try
      {
        return Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + ext);
      }
      catch (Exception ex)
      {
        // Using throw ex resets the stack trace to this line.
        throw ex;
      }
    }

    [Obsolete("Replaced with new EvtaNex.Formatting.ReplaceVariables", true)]
    public static bool ExistsVariablesInString(this string value)
    {
      // A check for greater than zero misses a marker at index 0.
      if (value.IndexOf("{%") > 0)
        return true;

      return false;
    }

    [Obsolete("Replaced with new EvtaNex.Formatting.ReplaceVariables", true)]
    public static bool ExistsCustomVariablesInString(this string value)
    {
      if (value.IndexOf("[%") > 0)
        return true;

      return false;
    }

    /// The function replaces variables in a string with actual values based on the provided batch number, document ID, control ID,
    /// and date.
    ///
    /// Parameters:
    ///
    /// batchNumber - The batch number of the document being processed.
    /// documentID - The ID of the document being processed. It is a string value.
    /// controlID - The controlID parameter is a string variable that represents the control ID of the document.
    /// date - The date parameter is a DateTime object whose formatted value replaces the date variable in the string.
    /// dateformat - This is an optional parameter that specifies the format in which the date should be displayed in the replaced variable. The
    /// default value is "MMddyyyy" which means the date will be displayed in the format of month, day, and year concatenated together.
    ///
    /// Returns:
    /// the modified string value after replacing certain code variables with their corresponding values.
    public static string ReplaceCodeVariables(this string value,
                                              string batchNumber,
                                              string documentID,
                                              string controlID,
                                              DateTime date,
                                              string dateformat = "MMddyyyy"
                                             )
    {

      List<Replacement> withVariables = new List<Replacement>()
      {
        new Replacement() {Name = VariableTypes.BatchNumber, Value = batchNumber},
        new Replacement() {Name = VariableTypes.ControlID, Value = controlID},
        new Replacement() {Name = VariableTypes.DocumentID, Value = documentID},
        new Replacement() {Name = VariableTypes.Date, Value = date.ToString(dateformat)}
      };

      // Including the empty string in the prefix list lets plain names match as well as names
      // marked with @ or #.
      string[] removeChars = new string[] { "@", "#", string.Empty };

      // Braced markers are replaced first, then bracketed ones, and then markers with no
      // delimiters, so anything left after the first two passes is still picked up.
      value = value.ReplaceVariables(removeChars, "{%", "%}", withVariables);
      value = value.ReplaceVariables(removeChars, "[", "]", withVariables);

      // Get rid of any remaining...
      removeChars = new string[] { "@", "#" };
      value = value.ReplaceVariables(removeChars, string.Empty, string.Empty, withVariables);

      return value;
    }

    /// This function converts a short date string to a long date string in the format "MM/dd/yyyy".
    ///
    /// Parameters:
    ///
    /// value - A string representing a date in short format.
    ///
    /// Returns:
    ///
    /// a formatted date string in the format "MM/dd/yyyy".
    ///
    public static string ShortDateToLongDate(this string value)
    {
      Logger.WriteLine("Starting - {0} Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
      try
      {
        // The text is parsed by ToDate, and any parse failure is logged and rethrown.
        DateTime date = value.ToDate();
        return date.ToString("MM/dd/yyyy");
      }
      catch (Exception ex)
      {
        Logger.WriteLine("Error: {0}\r\nStack Trace: {1}", ex.Message, ex.StackTrace);
        throw;
      }
    }

    public static Descriptor.CrystalOutputTypes ToCrystalOutputTypes(this short outputType)
    {
      Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType), "ToCrystalOutputTypes");
      try
      {
        // Values outside the enum are handled by ToEnumValue; any exception it raises is logged
        // and rethrown.
        return EvtaNex.Shared.Common.ToEnumValue<Descriptor.CrystalOutputTypes, short>(outputType);
      }
      catch (Exception ex)
      {
        Logger.WriteLineException(ex, "ToCrystalOutputTypes");
        throw;
      }
    }

  }
}
