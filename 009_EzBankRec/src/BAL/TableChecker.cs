using EzBankRec.Common;
using EzBankRec.DataModel.Controllers;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using EvtaNex;
using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Sql;
using EvtaNex.Validations;

using Descriptor = EvtaNex.Common.Descriptor;
using Shared = EvtaNex.Shared.Common;

namespace EzBankRec.BAL
{
	using Common = EzBankRec.Common.Descriptor.Messages;

	/// <summary>
	/// Class to check that the tables are present and that permissions are correct.
	/// </summary>
	public class TableChecker : IDisposable
	{
		/// <summary>
		/// The connection under which the process is checking for tables. This is not strictly
		/// an EzBankRec connection, but rather the connection being used by the application.
		/// </summary>
		private Connection _connClass;

		/// <summary>
		/// constructor.
		/// </summary>
		/// <param name="connClass"></param>
		public TableChecker(Connection connClass)
		{
			// The connection is initialized here if it is not already, so later checks can read
			// its User, Database and SysDatabase.
			if (connClass is null)
			{
				throw new ArgumentNullException("connClass");
			}

			if (!connClass.IsInitialized)
			{
				connClass.Init();
			}

			_connClass = connClass;
		}

		/// <summary>
		/// Checks to see if the tables are present and if permissions are granted to run the application.
		/// </summary>
		/// <param name="checkEBRTables">Should the ezBankRec tables be checked?</param>
		/// <param name="checkDEPTables">Should the ezDeposit (aka VZIT_*) be checked?</param>
		/// <returns>If ezBankRec tables are found, true is returned.</returns>
		[ExtendedDebug]
		public async Task<bool> CheckTables(bool checkEBRTables, bool checkDEPTables)
		{
			// progress form.
			var progress = new ProgressForm(Assembly.GetExecutingAssembly())
			{
				ApplicationTitle = Common.ApplicationTitle,
				CopyrightDate = Common.ApplicationCopyrightDate.Year.ToString(),
				ControlBox = true
			};
			// Show is used rather than ShowDialog, so the checks below run on this thread while
			// the form is visible. The outer finally closes it on every path, including the early
			// returns of false.
			progress.SetIndeterminate(true);

			progress.Show();

			Logger.WriteLine($"{Common.LogStartMethod}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
			try
			{
				var dbUser = _connClass.User;
				var twoChkr = new TableCheckerBankReconciliation(_connClass.Database, _connClass.SysDatabase);
				var depChkr = new TableCheckerDataEditor(_connClass.Database, _connClass.SysDatabase);
				try
				{
					using (var sqlConn = SqlHelper.CreateSqlConnection(_connClass, true, false))
					{
						// Only the SA login, compared after trimming and ignoring case, is offered
						// table creation or permission grants. For any other user a missing table
						// or permission propagates as an exception.
						if (dbUser.Trim().ToUpper() == "SA")
						{
							try
							{
								progress.PercentCompleted(Common.ProgressCheckingTables, 1);
								if (checkEBRTables) twoChkr.CheckTables(_connClass, sqlConn, true, true);
								if (checkDEPTables) depChkr.CheckTables(_connClass, sqlConn, true, true);
							}
							catch (TableMissingException)
							{
								// Do you want to try to create tables?
								if (MessageBox.Show(Common.TablesNeedToBeCreated, Common.CaptionError, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No) return false;

								// create tables.
								progress.PercentCompleted(Common.ProgressCreatingTables, 50);
								// Both sets of tables are created, even when only one set was
								// checked.
								twoChkr.CreateTables(_connClass, sqlConn, true);
								depChkr.CreateTables(_connClass, sqlConn, true);
							}
							catch (AggregateException ae)
							{
								if (MessageBox.Show(Descriptor.Messages.TablesNeedPermissionsCreated, Descriptor.Messages.CaptionError, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No) return false;
								// ezDeposit offenders are added only if they are not already in
								// the ezBankRec list, so each checker receives the combined list
								// once.
								var offenders = twoChkr.GetAggregateOffenders(twoChkr.Tables, ae).ToList();
								offenders.AddRange(depChkr.GetAggregateOffenders(depChkr.Tables, ae).ToList().Except(offenders));

								progress.PercentCompleted(Common.ProgressApplyingPermissions, 75);
								twoChkr.ApplyPermissions(_connClass, sqlConn, offenders, true);
								depChkr.ApplyPermissions(_connClass, sqlConn, offenders, true);
							}
							catch (TablePermissionsException es)
							{
								if (MessageBox.Show(Common.TablesNeedPermissions, Common.CaptionError, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No) return false;
								// Flattens two levels. Each offending item holds a list of nested
								// permission exceptions, and their offending items are the
								// (object, string) pairs passed on. A different runtime type fails
								// the cast.
								var offenders = es.OffendingItems.SelectMany(offItem =>
								{
									return ((List<TablePermissionsException>) offItem.Item1).SelectMany(o1 => { return ((List<Tuple<object,string>>) o1.OffendingItems).Select(o3 => { return new Tuple<object, string>(o3.Item1, o3.Item2); }); });
								}).ToList();
								
								progress.PercentCompleted(Common.ProgressApplyingPermissions, 75);
								twoChkr.ApplyPermissions(_connClass, sqlConn, offenders, true);
								depChkr.ApplyPermissions(_connClass, sqlConn, offenders, true);
							}
							catch (TableStructureException ex)
							{
								// for now, this is just a coding issue bc the run\sp_CreateTables should really be used to maintain the table structure.
								throw ex;
							}
							catch (Exception ex)
							{
								Logger.WriteLineException(ex);
								throw;
							}
						}
						else
						{
							// not crazy about this approach. it feels to Koder Kludge
							progress.PercentCompleted(Common.ProgressCheckingTables, 50);
							if (checkEBRTables) twoChkr.CheckTables(_connClass, sqlConn, true, true);
							if (checkDEPTables) depChkr.CheckTables(_connClass, sqlConn, true, true);
						}
					}
				}
				finally
				{
					// Both checkers are disposed even when a check or a creation throws.
					twoChkr?.Dispose();
					depChkr?.Dispose();
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLineException(ex);
				throw;
			}
			finally
			{
				progress.Quit();
				progress.Dispose();
			}

			// Reached after the checks pass, or after tables or permissions were created. False is
			// returned only when the user answers No.
			return true;
		}

		public override string ToString()
		{
			return Shared.PropertiesToString(this);
		}

		#region IDisposable Support

		/// <summary>
		/// HasHas Dispose already been called?
		/// </summary>
		private bool disposed = false;

		public void Dispose()
		{
			// Do not change this code. Put cleanup code in Dispose(bool disposing) below.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (disposed)
			{
				return;
			}

			// If disposing equals true, dispose all managed 
			// and unmanaged resources.
			if (disposing)
			{
				// Dispose managed resources.
			}

			// Call the appropriate methods to clean up 
			// unmanaged resources here.
			// If disposing is false, 
			// only the following code is executed.

			// Note disposing has been done.
			disposed = true;

		}

		// This finalizer is called when Garbage collection occurs, but only if
		// the IDisposable.Dispose method was not called.
		~TableChecker()
		{
			Dispose(false);
		}
		#endregion

	}
}
