using System;
using System.Reflection;

using EvtaNex.Logging;
using EzBankRec.Common.Descriptor;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm
    {
        /// <summary>
        /// Carries the swap check box into the current rule: when checked, the rule's new string
        /// goes to the check number and the bank description stays.
        /// </summary>
        internal void cbSwapValues_CheckedChanged(object sender, EventArgs e)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                if (RulesManager?.Get() != null)
                {
                    CurrentRule.SwapValues = cbSwapValues.Checked;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        /// <summary>
        /// Checks the bank figures just shown: the lowest transaction date may not lie after the
        /// highest; the error shows against the low date.
        /// </summary>
        private void ValidateBankMetics()
        {
            errorProvider1.SetError(dtLowDate, dtLowDate.Value > dtHighDate.Value ? "The first transaction date lies after the last." : string.Empty);
        }

        /// <summary>
        /// Shows a progress message and leaves the bar as it is (a percentage above 100 does not
        /// move it).
        /// </summary>
        private void Progress(string message)
        {
            Progress(message, 101);
        }
    }
}
