/*
 * File-based OFX stream reader that extends the base reader's output cleanup by trimming leading
 * whitespace from each assembled line.
 */
using System;
using System.Text;

using EvtaNex.Attributes;
using EvtaNex.Logging;
using EvtaNex.Common.Descriptor;


namespace EzBankRec.FileReader.BAL
{
    public class OfxStreamReader : Abstracts.OfxStreamReader
    {
        #region Constructors


        public OfxStreamReader(string filename)
            : base(filename)
        {
        }

        #endregion

        [ExtendedDebug(true, false)]
        public override StringBuilder CleanOutput(StringBuilder output)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The base result is discarded, so only changes the base makes to the same builder
                // carry over; the trim below then swaps the whole content for its trimmed copy, so
                // a tab and a space before <NAME>x leave just <NAME>x.
                base.CleanOutput(output);

                // Remove formatting chaff before we exit
                if (output.Length != output.ToString().TrimStart().Length)
                    output.Replace(output.ToString(), output.ToString().TrimStart());

                return output;
            }
            catch (Exception e) { Logger.WriteLineException(e, nameof(CleanOutput)); throw; }
        }
    }
}
