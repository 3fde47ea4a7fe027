/*
 * An HtmlTextWriter subclass whose Parse logs its start, runs a tag-matching regular expression
 * over the input and returns the input unchanged, wrapped in an HtmlString. Any exception is
 * logged and rethrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

using System.Web;
using System.Web.UI;

using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.Xml
{
    public class HTMLBuilder : HtmlTextWriter
    {
        public HTMLBuilder(TextWriter textWriter) : base(textWriter)
        {
        }

        public HtmlString Parse(string source)
        {
            SeriLogLogging.WriteLine($"Starting {MethodBase.GetCurrentMethod().Name} {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var tagRegex = new Regex(@"<\/?\w+((\s+\w+(\s*=\s*(?:"".*? ""|'.*?'|[^'"" >\s]+))?)+\s *|\s *)\/?> ");
                tagRegex.Matches(source);
                // HtmlString writes its content as given, without HTML-encoding it.
                return new HtmlString(source);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX, "Parse");
                throw;
            }

        }
    }
}
