/*
 * Registers every database object the data editor depends on, so that the VerifyTables base can
 * check them. LoadTablesList rebuilds the inherited Tables list from scratch. It adds three work
 * tables checked only for availability, ten user tables and nine views with Create scripts, and
 * seven SQL functions, each with an embedded SQL script and an access mask. The constructors only
 * forward the database and system database names, which the entries read back through the
 * inherited Database and SysDatabase properties. Any failure while the list is built is logged and
 * rethrown, so callers never get a half-built list without an exception.
 */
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
        /// Passes the company database and the system database names to the base. Most entries
        /// target Database, but three of the function entries target SysDatabase.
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
            // Logs entry using reflection on the current method, so the logged name and declaring
            // type stay correct if the method is renamed or moved.
            Logger.WriteLine(
                Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name.ToString(),
                MethodBase.GetCurrentMethod().DeclaringType);
            // Any exception from building an entry falls to the catch below, which logs it and
            // rethrows it.
            try
            {
                // Load Table and View Data
                Tables = new List<TableCheckerTable>();

                // One single-element list instance is passed to every entry, so all registered
                // objects share the same access group.
                List<string> accessGroupList = new()
                {
                    EvtaNex.Common.Descriptor.Messages.AccessGroupEbrGrp
                };

                // The three work tables come first. They are registered with TableAvailability and
                // no script, unlike the later tables, which carry a Create script. Like every user
                // table here, each is given Select, Insert, Update and Delete access.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.TWO_BankTrxImports_WORK),
                TableOperationTypes.TableAvailability,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: null,
                alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Matching temp table, registered the same way as the import work table:
                // availability only, no embedded script, full read and write access.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.TWO_BankTrxMatching_TEMP),
                TableOperationTypes.TableAvailability,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: null,
                alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Reconciliation work table. It is the last of the availability-only entries;
                // every entry after it uses TableOperationTypes.Create with an embedded script.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.TWO_BankTrxRec_WORK),
                TableOperationTypes.TableAvailability,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: null,
                alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // First Create entry. Its script is located by the assembly that contains
                // Messages, plus the resource namespace, the Scripts folder and the file name.
                // Every later entry uses the same assembly, namespace and folder and changes only
                // the file name.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioFilterCache),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioFilterCache.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Applied-adjustments table, created from its own script with full read and write
                // access. The type is written with its fully qualified namespace, but it resolves
                // to the same Controllers namespace as the other entries.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(EzBankRec.DataModel.Controllers.SelreRioAdjustmentsApplied),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioAdjustmentsApplied.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // The script file name has a plural "Transactions" while the type is singular, so
                // the resource name cannot be derived from the type name. Both must be edited
                // separately.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioBankTransaction),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioBankTransactions.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Bank transaction snapshot table, created from SelreRioBankTrxSnapShot.sql with
                // Select, Insert, Update and Delete access.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioBankTrxSnapShot),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioBankTrxSnapShot.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Master table for the data editor's commands, created from its matching script
                // with full read and write access.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioDataEditorCommandsMaster),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioDataEditorCommandsMaster.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Source-strings table for the data editor. The script name is plural while the
                // type is singular, so this pair also has to be kept in step by hand.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioDataEditorSourceString),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioDataEditorSourceStrings.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Table recording which rules were applied, created from SelreRioRulesApplied.sql
                // with full read and write access.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioRulesApplied),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioRulesApplied.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Rules master table, created from SelreRioRulesMaster.sql. Its name and its
                // script share the same stem.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioRulesMaster),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioRulesMaster.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // The script SelreRioDescriptionTypeSetup.sql uses a different stem from the type
                // SelreRioRulesTypeSetup. Renaming either one means this resource name has to be
                // updated separately.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioRulesTypeSetup),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioDescriptionTypeSetup.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // Last of the ten Create user tables. Its script, SelreRioSnapShotRules.sql, is
                // plural while the type is singular.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.SelreRioSnapShotRule),
                TableOperationTypes.Create,
                SqlObjectType.UserTable,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "SelreRioSnapShotRules.sql",
                }, alterscript: null,
                TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete
                ));

                // The views start here. Each view is registered as SqlObjectType.View and is
                // granted Select access only, never Insert, Update or Delete. This view presents
                // applied rules against the native strings.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.two_vw_ebrRulesAppliedToNativeString),
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "two_vw_ebrRulesAppliedToNativeStrings.sql",
                }, alterscript: null,
                TableAccessTypes.Select
                ));

                // Companion to the previous view for pre-processed strings, again with a plural
                // script name and Select access only.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.two_vw_ebrRulesAppliedToPreProcessedString),
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "two_vw_ebrRulesAppliedToPreProcessedStrings.sql",
                }, alterscript: null,
                TableAccessTypes.Select
                ));

                // View of bank reconciliation transaction types, with a read-only Select grant.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.selreRioViewBankRecTrxType),
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewBankRecTrxTypes.sql",
                }, alterscript: null,
                TableAccessTypes.Select
                ));

                // View joining applied rules with bank data, created from its matching script with
                // Select access only.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.selreRioViewAppliedRulesAndBankData),
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewAppliedRulesAndBankData.sql",
                }, alterscript: null,
                TableAccessTypes.Select
                ));

                // Bank transactions view. The script file name is plural while the type is
                // singular.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.selreRioViewBankTransaction),
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewBankTransactions.sql",
                }, alterscript: null,
                TableAccessTypes.Select
                ));

                // Rules manager view, Select only. Its script name matches the type name exactly.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.selreRioViewRulesManager),
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceNameSpace = "EzBankRec.Common",
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewRulesManager.sql",
                }, alterscript: null,
                TableAccessTypes.Select
                ));

                // From here on, the resource is passed positionally rather than as
                // embededdedResouce, and the initializer lists the namespace before the assembly.
                // The resulting values are the same as in the earlier entries.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.selreRioViewStringsMaster),
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewStringsMaster.sql",
                },
                alterscript: null,
                TableAccessTypes.Select
                ));

                // Bank data source view, registered through the type selreRioViewBankDataSource
                // with Select access.
                Tables.Add(new TableCheckerTable(
                Database,
                typeof(DataModel.Controllers.selreRioViewBankDataSource),
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewBankDataSource.sql",
                },
                alterscript: null,
                TableAccessTypes.Select
                ));

                // Last view. It is identified by a string name rather than a model type; only the
                // name is available for this object.
                Tables.Add(new TableCheckerTable(
                Database,
                "selreRioViewBankDataSourceHist",
                TableOperationTypes.Create,
                SqlObjectType.View,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "selreRioViewBankDataSourceHist.sql",
                },
                alterscript: null,
                TableAccessTypes.Select
                ));

                // The seven SQL functions follow. The first three target SysDatabase instead of
                // the company Database, and each is named by a string because no model type is
                // passed. Table-valued functions like this one get Select access.
                Tables.Add(new TableCheckerTable(
                SysDatabase,
                "twoSplitDelimitedString",
                TableOperationTypes.Create,
                SqlObjectType.TableValuedFunction,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "twoSplitDelimitedString.sql",
                },
                alterscript: null,
                TableAccessTypes.Select
                ));

                // Scalar user functions are granted Execute rather than Select, because they are
                // called instead of queried. This one lives in the system database.
                Tables.Add(new TableCheckerTable(
                SysDatabase,
                "two_CmdrResultsToString",
                TableOperationTypes.Create,
                SqlObjectType.UserFunction,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_CmdrResultsToString.sql",
                },
                alterscript: null,
                TableAccessTypes.Execute
                ));

                // Third and last function created in SysDatabase. As a table-valued function it
                // receives Select access.
                Tables.Add(new TableCheckerTable(
                SysDatabase,
                "two_SplitStringToColumns",
                TableOperationTypes.Create,
                SqlObjectType.TableValuedFunction,
                accessGroupList,
                new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_SplitStringToColumns.sql",
                },
                alterscript: null,
                TableAccessTypes.Select
                ));

                // Table-valued function in the company database. EbrCommandProcessorMain queries
                // it as dbo.two_ProcessorCommanderMain for both its count and its row reads, so
                // this entry must be registered for those calls to work.
                Tables.Add(new TableCheckerTable(
                Database,
                "two_ProcessorCommanderMain",
                TableOperationTypes.Create,
                SqlObjectType.TableValuedFunction,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_ProcessorCommanderMain.sql",
                },
                alterscript: null,
                TableAccessTypes.Select
                ));

                // Scalar user function in the company database, granted Execute like the other
                // UserFunction entries.
                Tables.Add(new TableCheckerTable(
                Database,
                "two_CommandProcessorGetSourceStringID",
                TableOperationTypes.Create,
                SqlObjectType.UserFunction,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_CommandProcessorGetSourceStringID.sql",
                },
                alterscript: null,
                TableAccessTypes.Execute
                ));

                // Table-valued function over all transactions, in the company database with Select
                // access.
                Tables.Add(new TableCheckerTable(
                Database,
                "two_ProcessorCommanderAllTrxs",
                TableOperationTypes.Create,
                SqlObjectType.TableValuedFunction,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_ProcessorCommanderAllTrxs.sql",
                },
                alterscript: null,
                TableAccessTypes.Select
                ));

                // Final entry: a scalar user function granted Execute. Appending any new object
                // after it keeps the existing order of entries unchanged.
                Tables.Add(new TableCheckerTable(
                Database,
                "two_ProcessorCommanderByProcessID",
                TableOperationTypes.Create,
                SqlObjectType.UserFunction,
                accessGroupList,
                embededdedResouce: new EmbededdedResource
                {
                    ResourceNameSpace = "EzBankRec.Common",
                    TargetAssembly = Assembly.GetAssembly(typeof(Messages)),
                    ResourceFolder = "Scripts",
                    ResourceName = "two_ProcessorCommanderByProcessID.sql",
                },
                alterscript: null,
                TableAccessTypes.Execute
                ));
            }
            catch (Exception exc)
            {
                // Logs the exception with the method name before rethrowing it.
                Logger.WriteLineException(exc, nameof(LoadTablesList));
                // A bare throw keeps the original stack trace, so callers see where the entry
                // construction failed.
                throw;
            }
        }
    }
}
