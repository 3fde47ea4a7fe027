/*
 * Declares the tables and the stored procedure the bank reconciliation feature needs, as a list
 * for the VerifyTables base class. LoadTablesList fills Tables with one TableCheckerTable per
 * object. Each entry targets either the company database (Database) or the system database
 * (SysDatabase) held by the base. Each is granted to the same one-item role group list and carries
 * its own operation type and access rights. Feature tables are entered for creation, other tables
 * with narrower settings, and a stored procedure is appended last from an embedded SQL script.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Reflection;
using ECR.DataModel;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;

using EvtaNex.Attributes;
using EvtaNex.Validations;



namespace EzBankRec.DataModel.Controllers
{
	/// <summary>
	/// Takes Database, SysDatabase and Tables from VerifyTables, supplies the list contents through
	/// LoadTablesList and overrides ToString.
	/// </summary>
	public class TableCheckerBankReconciliation : VerifyTables
	{
		#region Constructors
		/// <summary>
		/// Entries take whatever values Database and SysDatabase hold at the time LoadTablesList
		/// runs.
		/// </summary>
		public TableCheckerBankReconciliation() { }
		/// <summary>
		/// Passes the company and system database names to the base, where LoadTablesList reads
		/// them back as Database and SysDatabase.
		/// </summary>
		public TableCheckerBankReconciliation(string database, string sysDatabase) : base(database, sysDatabase) { }
		#endregion

		#region Methods
		[ExtendedDebug(true,false)]
		public override void LoadTablesList()
		{
			// Logs the method name and declaring type on entry.
			Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));
			try
			{
				// Every entry below shares this single list, so each object is granted to the
				// group named by Messages.AccessGroupEbrGrp and to no other group from here.
				var sysRoleGroupAccess = new List<string> { Messages.AccessGroupEbrGrp };
				// Assigning a new list replaces earlier contents, so repeated calls do not
				// duplicate entries. The first 15 entries are company-database tables with
				// TableOperationTypes.Create and Select, Insert, Update and Delete rights. The 16
				// that follow all set IgnoreTableStructureRequest to true and OR together
				// per-table access flags. Four of them target the system database: MC40200 with
				// Alter, and SY01500, SY03500 and SY026000 with Delete. The rest target the
				// company database with Alter. Only GL00105 and GL00100 pass the extra trailing
				// true argument.
				Tables = new List<TableCheckerTable>
				{
					new TableCheckerTable(Database, typeof(TWO03500), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO03503), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO04904), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO04905), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_Activity_MSTR), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_BankRec_Trx_Type), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
					new TableCheckerTable(Database, typeof(TWO_BankTrxImports_HIST), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
					new TableCheckerTable(Database, typeof(TWO_BankTrxImports_OPEN), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_BankTrxImports_WORK), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_BankTrxMatching_TEMP), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_BankTrxRec_WORK), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_BankTrxRec_HIST), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_Tolerances_MSTR), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_Tolerance_Field), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(Database, typeof(TWO_Window_Settings_MSTR), TableOperationTypes.Create, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete),
                    new TableCheckerTable(SysDatabase, typeof(MC40200), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(SysDatabase, typeof(SY01500), TableOperationTypes.Delete, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(SysDatabase, typeof(SY03500), TableOperationTypes.Delete, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(SysDatabase, typeof(SY026000), TableOperationTypes.Delete, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(SY00300), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(MC40000), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(GL20000), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(GL00105), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select, true){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(GL00100), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select, true){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(CM00100), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(CM20500), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(CM20501), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(CM00002), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select | TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(CM40101), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Select){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(CM40100), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true},
                    new TableCheckerTable(Database, typeof(CM20200), TableOperationTypes.Alter, SqlObjectType.UserTable, sysRoleGroupAccess, null, null, TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete){IgnoreTableStructureRequest = true}
				};

                // Appended after the list, so it is the last entry. The stored procedure
                // two_sp_getNextNoteIDX is named by a string rather than a mapped type. It is
                // created from smGetNextNoteIndex.sql in the Scripts folder under namespace
                // EzBankRec.Common, inside the assembly that holds Common.Descriptor.Messages, and
                // is granted Execute only.
                Tables.Add(new TableCheckerTable(Database, "two_sp_getNextNoteIDX", TableOperationTypes.Create, SqlObjectType.StoredProc, sysRoleGroupAccess, new EmbededdedResource
                    {
                        ResourceFolder = "Scripts",
                        ResourceName = "smGetNextNoteIndex.sql",
                        ResourceNameSpace = "EzBankRec.Common",
                        TargetAssembly = System.Reflection.Assembly.GetAssembly(typeof(Common.Descriptor.Messages))
                    }, null, TableAccessTypes.Execute));
			}
			catch (Exception e)
			{
				// The exception is logged and not rethrown, so the caller sees no error. A failure
				// while building the list leaves Tables as it was before the call, and a failure
				// in Add leaves the list without the procedure.
				Logger.WriteLineException(e, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Returns the text produced by the PropertiesToString extension for this instance.
		/// </summary>
		public override string ToString() { return this.PropertiesToString(); }
		#endregion
	}
}
