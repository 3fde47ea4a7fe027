using System;
using System.Reflection;
using EvtaNex.Logging;
using EvtaNex.Validations;
using EzBankRec.Common.Descriptor;
using EvtaNex.Shared;
using System.Collections.Generic;
using EvtaNex.Attributes;

namespace EzBankRec.DataModel.Controllers
{
    /// <seealso cref="EvtaNex.Validations.VerifyTables" />
    public class TableCheckerDataEditor : VerifyTables
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableCheckerDataEditor"/> class.
        /// </summary>
        public TableCheckerDataEditor()
            : base()
        {
        }

        /// <summary>
        /// Passes both database names to the base class; entries below that are checked in
        /// SysDatabase rather than Database rely on the second one.
        /// </summary>
        public TableCheckerDataEditor(string database, string sysDatabase)
            : base(database, sysDatabase)
        {
        }
        /// <summary>
        /// Loads the tables list.
        /// </summary>
        [ExtendedDebug]
        public override void LoadTablesList()
        {
            // The method name and declaring type are read through reflection, so the log entry
            // follows the method if it is renamed.
            Logger.WriteLine(
                Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name.ToString(),
                MethodBase.GetCurrentMethod().DeclaringType);
            // Any failure while building the list is logged here and rethrown unchanged, so
            // callers still see the original exception and stack.
            try
            {
                // Load Table and View Data
                Tables = new List<TableCheckerTable>();

                // Every entry below shares this one list instance, so adding a group here grants
                // it on all tables, views and functions at once.
                List<string> accessGroupList = new()
                {
                    EvtaNex.Common.Descriptor.Messages.AccessGroupEbrGrp
                };

                // This entry and the next two give no creation script, so availability can only be
                // checked; nothing here can create them if they are missing.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.TWO_BankTrxImports_WORK),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: null,
                resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.TWO_BankTrxMatching_TEMP),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: null,
                resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.TWO_BankTrxRec_WORK),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: null,
                resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                // From here on each table carries an embedded creation script, loaded from the
                // Scripts folder of the assembly that holds Messages.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioFilterCache),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioFilterCache.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                // This entry names its model type with the full namespace, while the others use
                // the shorter DataModel.Models form; both resolve to the same namespace.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(EzBankRec.DataModel.Models.SelreRioAdjustmentsApplied),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioAdjustmentsApplied.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioBankTransaction),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioBankTransactions.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioBankTrxSnapShot),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioBankTrxSnapShot.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioDataEditorCommandsMaster),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioDataEditorCommandsMaster.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioDataEditorSourceString),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioDataEditorSourceStrings.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioRulesApplied),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioRulesApplied.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioRulesMaster),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioRulesMaster.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                // The script name differs from the model name (DescriptionTypeSetup against
                // RulesTypeSetup), so renaming either one means updating this entry by hand.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioRulesTypeSetup),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioDescriptionTypeSetup.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.SelreRioSnapShotRule),
                TableOperationTypes.TableAvailability,
                SqlObjectType.Table,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioSnapShotRules.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read | TableAccessTypes.Write | TableAccessTypes.Update | TableAccessTypes.Delete,
                allowDeleteAfterImport: false
                ));

                // Views pass their creation script through the table-script parameter, and
                // resourceGetViewScript stays null for every entry in this list.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.two_vw_ebrRulesAppliedToNativeString),
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "two_vw_ebrRulesAppliedToNativeStrings.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.two_vw_ebrRulesAppliedToPreProcessedString),
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "two_vw_ebrRulesAppliedToPreProcessedStrings.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.selreRioViewBankRecTrxType),
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewBankRecTrxTypes.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.selreRioViewAppliedRulesAndBankData),
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewAppliedRulesAndBankData.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.selreRioViewBankTransaction),
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewBankTransactions.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.selreRioViewRulesManager),
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewRulesManager.sql",
                }, resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                // This entry and the ones after it pass the script by position, not by name, so
                // the parameter order of the constructor must not change.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.selreRioViewStringsMaster),
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewStringsMaster.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Models.selreRioViewBankDataSource),
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewBankDataSource.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                // From here on objects are named by string instead of by model type, so a rename
                // in SQL is not caught at compile time.
                Tables.Add(new TableCheckerTable(
                Database,
                "selreRioViewBankDataSourceHist",
                TableOperationTypes.TableAvailability,
                SqlObjectType.View,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewBankDataSourceHist.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                // This function and the two that follow are checked and created in SysDatabase,
                // not in the company Database.
                Tables.Add(new TableCheckerTable(
                SysDatabase,
                "twoSplitDelimitedString",
                TableOperationTypes.TableAvailability,
                SqlObjectType.UDF,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "twoSplitDelimitedString.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                // Objects typed as Function get CanBeUpdated access, while the table-valued UDF
                // entries get Read.
                Tables.Add(new TableCheckerTable(
                SysDatabase,
                "two_CmdrResultsToString",
                TableOperationTypes.TableAvailability,
                SqlObjectType.Function,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_CmdrResultsToString.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.CanBeUpdated,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                SysDatabase,
                "two_SplitStringToColumns",
                TableOperationTypes.TableAvailability,
                SqlObjectType.UDF,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_SplitStringToColumns.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                // EbrCommandProcessorMain queries this function by name in the company Database,
                // so its name and database must stay in step with that class.
                Tables.Add(new TableCheckerTable(
                Database,
                "two_ProcessorCommanderMain",
                TableOperationTypes.TableAvailability,
                SqlObjectType.UDF,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_ProcessorCommanderMain.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                "two_CommandProcessorGetSourceStringID",
                TableOperationTypes.TableAvailability,
                SqlObjectType.Function,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_CommandProcessorGetSourceStringID.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.CanBeUpdated,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                "two_ProcessorCommanderAllTrxs",
                TableOperationTypes.TableAvailability,
                SqlObjectType.UDF,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_ProcessorCommanderAllTrxs.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.Read,
                allowDeleteAfterImport: false
                ));

                Tables.Add(new TableCheckerTable(
                Database,
                "two_ProcessorCommanderByProcessID",
                TableOperationTypes.TableAvailability,
                SqlObjectType.Function,
                accessGroupList,
                resourceGetTableScript: new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_ProcessorCommanderByProcessID.sql",
                },
                resourceGetViewScript: null,
                TableAccessTypes.CanBeUpdated,
                allowDeleteAfterImport: false
                ));
            }
            catch (Exception exc)
            {
                // nameof keeps the logged method name correct if the method is renamed.
                Logger.WriteLineException(exc, nameof(LoadTablesList));
                throw;
            }
        }
    }
}
