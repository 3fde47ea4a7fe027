/*
 * Static helpers shared by the import writers for handling leftover data before an import. The
 * window type picks the tables: a bank transaction import looks at BankRecTrxImportsWork, and a
 * deposits import at EbrBankTransactionsWork rows in Imported or MatchingReview status.
 * CheckForExistingData combines UnprocessedData, the Append/Delete/Cancel prompt and
 * DeleteExistingBankData. It signals the outcome through the returned ID: Guid.Empty for cancel,
 * the given ID to append, and a new one after deleting. GetProcessID lets a deposits import
 * continue under the ID already stored on its work rows.
 */
using System;

using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Linq;

using System.Windows.Forms;

using EvtaNex;
using EvtaNex.Logging;

using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.DAL;


namespace EzBankRec.FileReader.BAL
{
	#region Processor BAL

	public static class Processor
	{
		#region Constructors
		#endregion
		#region Properties
		#endregion
		#region Functions

		#region Checking for and deleting data.


		public static Guid CheckForExistingData(IConnection connClass, string checkBook, Guid processID, CalledByWindowTypes calledByWindowTypes = CalledByWindowTypes.BankTransactionDepositsImport)
		{
			// NOTE: THIS METHOD HAS NO CURRENT CUSTOM EXCEPTION

			try
			{
				// Deposits imports confirm with the AreYouSureDeleteAll text, other window types
				// with AreYouSureDelete.
				string msg = (calledByWindowTypes == CalledByWindowTypes.BankTransactionDepositsImport) ?
					Messages.AreYouSureDeleteAll : Messages.AreYouSureDelete;

				if (UnprocessedData(connClass, checkBook, calledByWindowTypes))
				{

					// No optional message is passed, so the prompt shows the default text naming
					// the checkbook.
					switch (GetUserExitingDataDecision(connClass, checkBook))
					{
						case DialogResult.Cancel: return Guid.Empty;
						case DialogResult.Yes: return processID;
						case DialogResult.No:
							if (MessageBox.Show(string.Format(msg), Messages.CaptionWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
								return processID;
							// The delete runs under the old process ID, and the caller then gets a
							// fresh one.
							DeleteExistingBankData(connClass, checkBook, processID, calledByWindowTypes);
							return Guid.NewGuid();
						default: return processID;
					}
				}

				return processID;
			}
			catch (Exception e)
			{
				Logger.WriteLineException(e, nameof(Processor.CheckForExistingData));
				throw;
			}
		}

		public static void DeleteExistingBankData(IConnection connClass, string checkBookID, Guid processID, CalledByWindowTypes calledByWindowTypes = CalledByWindowTypes.BankTransactionDepositsImport)
		{
			// NOTE: THIS METHOD HAS NO CURRENT CUSTOM EXCEPTION

			Logger.WriteLine(Messages.LogStartMethod, nameof(Processor.DeleteExistingBankData), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

			try
			{
				using (SqlConnection sqlConn = EvtaNex.Sql.SqlHelper.CreateSqlConnection(connClass, true, false))
				{
					using (var da = new DataManager(connClass, sqlConn))
					{ 
						// The recon number is looked up from the checkbook rather than supplied by
						// the caller, and both go to DeleteBankData together with the process ID
						// and window type.
						var reconNumber = da.GetCheckBookRecon(checkBookID);
						da.DeleteBankData(checkBookID, reconNumber, processID, calledByWindowTypes);
					}
				}
			}
			catch (Exception e)
			{
				Logger.WriteLineException(e, nameof(Processor.DeleteExistingBankData));
				throw;
			}
		}


		public static Guid GetProcessID(IConnection connClass, string checkbookID, CalledByWindowTypes calledByWindowType = CalledByWindowTypes.BankTransactionDepositsImport)
		{
			// NOTE: THIS METHOD HAS NO CURRENT CUSTOM EXCEPTION

			Logger.WriteLine(Messages.LogStartMethod, nameof(Processor.GetProcessID), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

			try
			{
				using (SqlConnection sqlConn = EvtaNex.Sql.SqlHelper.CreateSqlConnection(connClass, true, false))
				{
					// Only a deposits import can reuse an existing ID; every other window type
					// falls through to a new Guid.
					switch (calledByWindowType)
					{
						case CalledByWindowTypes.BankTransImport: break;
						case CalledByWindowTypes.BankTransactionDepositsImport:
							// Check EbrBankTransactionWork 
							// and if those Tables are not empty, reuse their Processing ID...
							if (DataModel.Controllers.EbrBankTransactionsWork.Exists(connClass, sqlConn, checkbookID, ProcessStatusTypes.Imported) ||
								DataModel.Controllers.EbrBankTransactionsWork.Exists(connClass, sqlConn, checkbookID, ProcessStatusTypes.MatchingReview))
							{
								// The ID is taken from the first work row Get returns for the
								// checkbook.
								return DataModel.Controllers.EbrBankTransactionsWork.Get(connClass, sqlConn, checkbookID).First().ProcessID;
							}
							break;
						default:
							break;
					}
					return Guid.NewGuid();
				}
			}
			catch (Exception e)
			{
				Logger.WriteLineException(e, nameof(Processor.GetProcessID));
				throw;
			}
		}


		public static DialogResult GetUserExitingDataDecision(IConnection connClass, string checkBook, string optionalMessage = "")
		{
			Logger.WriteLine(Messages.LogStartMethod, nameof(Processor.GetUserExitingDataDecision), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

			try
			{
				// Relabels Yes and No as Append and Delete, so for every caller Yes means append
				// and No means delete.
				MessageBoxManager.Yes = "Append";
				MessageBoxManager.No = "Delete";
				MessageBoxManager.Register();
				// Unregister sits in finally so the relabelled buttons never carry over into later
				// message boxes, even if showing the box throws.
				try
				{
					string msg = string.Format(Messages.BankFormatterDataExistsParm, checkBook);
					// A non-empty optional message replaces the default text entirely.
					if (!string.IsNullOrEmpty(optionalMessage))
						msg = optionalMessage;

					return MessageBox.Show(msg, Messages.CaptionResponseRequired, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}
				catch (Exception) { throw; }
				finally { MessageBoxManager.Unregister(); }
			}
			catch (Exception e)
			{
				Logger.WriteLineException(e, nameof(Processor.GetUserExitingDataDecision));
				throw;
			}
		}


		public static bool UnprocessedData(IConnection connClass, string checkbookID, CalledByWindowTypes calledByWindowTypes = CalledByWindowTypes.BankTransactionDepositsImport)
		{
			// NOTE: THIS METHOD HAS NO CURRENT CUSTOM EXCEPTION

			Logger.WriteLine(Messages.LogStartMethod, nameof(Processor.UnprocessedData), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

			try
			{
				using (SqlConnection sqlConn = EvtaNex.Sql.SqlHelper.CreateSqlConnection(connClass, true, false))
				{
					// Window types other than the two handled fall out of the switch and report no
					// data.
					switch (calledByWindowTypes)
					{
						case CalledByWindowTypes.BankTransImport:
							if (DataModel.Controllers.BankRecTrxImportsWork.Exists(connClass, sqlConn, checkbookID))
								return true;
							break;

						case CalledByWindowTypes.BankTransactionDepositsImport:
							// Check EbrBankTransactionWork 
							// and report whether those Tables are not empty...
							if (DataModel.Controllers.EbrBankTransactionsWork.Exists(connClass, sqlConn, checkbookID, ProcessStatusTypes.Imported) ||
								DataModel.Controllers.EbrBankTransactionsWork.Exists(connClass, sqlConn, checkbookID, ProcessStatusTypes.MatchingReview))
								return true;
							break;
					}
				}
				return false;
			}
			catch (Exception e)
			{
				Logger.WriteLineException(e, nameof(Processor.UnprocessedData));
				throw;
			}
		}

		#endregion Checking for and deleting data.


		#endregion
	}
	#endregion
}
