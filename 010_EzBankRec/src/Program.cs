namespace EzBankRec
{
    using System;
    using System.Configuration;
    using System.Windows.Forms;

    using EzBankRec.BAL;
    using EzBankRec.Common.Descriptor;
    using EzBankRec.DataModel.DAL;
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

            // The checkbook and the connection come from the program's own settings (EzBankRec.exe.config).
            Criteria criteria = new Criteria() { CheckbookID = ConfigurationManager.AppSettings["CheckbookID"] };
            criteria.ConnClass = (new EvtaNex.Connection() {
                Database = ConfigurationManager.AppSettings["Database"],
                Server = ConfigurationManager.AppSettings["Server"],
                SysDatabase = ConfigurationManager.AppSettings["SysDatabase"],
                User = ConfigurationManager.AppSettings["User"],
                Password = EvtaNex.Authentication.Security.ConvertToSecureString("<password>")
            });

            // The tables the program works in are checked (and, for sa, created) before any is read.
            using (var tableChecker = new TableChecker((EvtaNex.Connection)criteria.ConnClass))
            {
                if (!tableChecker.CheckTables(true, true).Result)
                {
                    return;
                }
            }

            // The editor works on the checkbook's open reconciliation, reserved here.
            using (var dm = new DataManager(criteria.ConnClass))
            {
                criteria.ReconClass = dm.ReserveRecon(criteria.CheckbookID, DateTime.Today);
            }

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
