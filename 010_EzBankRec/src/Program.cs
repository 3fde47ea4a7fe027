namespace EzBankRec
{
    using System;
    using System.Windows.Forms;

    using EzBankRec.Common.Descriptor;
    using EzBankRec.Common.HelperClasses;
    using EzBankRec.DataModel.Models;
    using EzBankRec.FileReader.Configuration;

    /// <summary>
    /// The program entry point for the file formatter client app.
    /// </summary>
    static class Program
    {
        /// <summary>The main entry point for the application.</summary>
        [STAThread]
        static void Main()
        {
            // Both calls must run before any window is created, or Windows Forms throws.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // get the configuration settings
            FileFormatterConfigData ffcData;
            // An empty path is passed to Load, leaving the processor to locate the file itself.
            string configPath = string.Empty;
            // The reader is disposed as soon as the data is read, so anything needed later must be
            // copied out of ffcData inside this block.
            using (ConfigProcessorFileFormatter cp = new ConfigProcessorFileFormatter(Messages.ConfigEzBankFileFormatterFileName, Messages.ConfigEzBankFileFormatterClient, Messages.ConfigEzBankFileFormatterVersion, true))
            {
                cp.Load(configPath);
                ffcData = (FileFormatterConfigData)cp.Read();
            }

            // CheckbookID is set only after the defaults are created, so it overrides whatever
            // default value the constructor assigns.
            Criteria criteria = new Criteria(createWithDefaults: true) { CheckbookID = "UPTOWN TRUST" };
            criteria.ConnClass = (new EvtaNex.Connection() {
                Database = "TWO05",
                Server = "sqlserver.example\\SQL2012FULL",
                SysDatabase = "DYN15",
                User = "sa",
                Password = EvtaNex.Authentication.Security.ConvertToSecureString("<password>")
            });

            criteria.InitDescriptionTypeGridViewCells();
            criteria.InitAccountNumberGridViewCells();
            criteria.InitCurrentRulesGridViewCells();
            criteria.InitAppliedRulesGridViewCells();
            // The bank data grid depends on the applied rules grid, so it has to stay after that
            // call, as the existing comment says.
            criteria.InitBankDataGridViewCells(); // this initialization must happen AFTER the AppliedRules initialization
            criteria.InitPreprocessorWindowGridViewCells();

            // assign formatting config data
            criteria.FormattingCriteria = ffcData.BankFormatTypes;
            Application.Run(new PAL.DataEditorForm(criteria, new TransactionEntry()));
        }
    }
}
