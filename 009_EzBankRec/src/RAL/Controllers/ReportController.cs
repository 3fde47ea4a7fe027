/*
 * Chooses and runs the report controller for a named report. The constructor rejects a null
 * connection, a null reconciliation or an empty name, and stores them; Run looks up the report's
 * record in CrystalReportsMaster, reads its Crystal_Report_Type, and builds a
 * ReconciliationReport, LinkedItemsReport or OtherReports from the stored values, copying
 * RunReportMode onto it before returning that controller's Run result.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ECR.Common.Descriptor;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

namespace EzBankRec.RAL.Controllers
{
    public class ReportController
    {
        public RunReportModeTypes RunReportMode { get; set; }
        #region Properties and Globals

        /// <summary>
        /// These defaults are replaced by the constructor, which either assigns all three or
        /// throws.
        /// </summary>
        internal IConnection _connClass = new Connection();
        internal Reconciliation _reconInfo = new Reconciliation();
        internal string _reportName = string.Empty;

        #endregion

        #region Constructor

        //  Constructors
        public ReportController(IConnection connClass, Reconciliation reconInfo, string reportName)
        {
            Logger.WriteLine(string.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if(connClass== null) throw new ArgumentNullException("connClass");
                if(reconInfo == null) throw new ArgumentNullException("reconInfo");
                if(string.IsNullOrEmpty(reportName)) throw new ArgumentNullException("reportName");

                _connClass = connClass;
                _reconInfo = reconInfo;
                _reportName = reportName;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        #endregion
        #region Report Logic

        public virtual string Run()
        {
            Logger.WriteLine(string.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            
            try
            {
                using (var sqlConn = SqlHelper.CreateSqlConnection(_connClass))
                {
                    ECR.DataModel.TWO04905 ecrReportRecord=null;

                    // ForEach assigns each returned record in turn, so with several records the
                    // last one is used; if the list is empty the variable stays null and the
                    // switch below dereferences it.
                    ECR.DataModel.Controllers.CrystalReportsMaster.Get(_connClass, sqlConn, _reportName, 7096).VerifyResult().ForEach(r => { ecrReportRecord = r; });
                    // The short report type stored on the record is converted to
                    // CrystalReportTypes for the switch.
                    switch (  ecrReportRecord.Crystal_Report_Type.ToEnumValue<CrystalReportTypes, short>())
                    {
                        case CrystalReportTypes.ReconciliationReport:
                            // The object initializer copies RunReportMode before Run is called, so
                            // the chosen controller runs in this controller's mode.
                            return new ReconciliationReport(_connClass,_reconInfo ,_reportName, CrystalReportTypes.ReconciliationReport){RunReportMode =this.RunReportMode}.Run();
                        case CrystalReportTypes.LinkedItemsReport:
                            return new LinkedItemsReport(_connClass, _reconInfo, _reportName, CrystalReportTypes.LinkedItemsReport) { RunReportMode = this.RunReportMode }.Run();
                        default:
                            // Every other type goes to OtherReports, which receives the record's
                            // actual report type rather than a fixed one.
                            return new OtherReports(_connClass, _reconInfo, _reportName, ecrReportRecord.Crystal_Report_Type.ToEnumValue<CrystalReportTypes, short>()) { RunReportMode = this.RunReportMode }.Run();                           
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "Run");
                throw;
            }
        }

        #endregion
    }
}
