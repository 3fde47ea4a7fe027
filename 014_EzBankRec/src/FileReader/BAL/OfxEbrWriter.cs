/*
 * Writes an imported OFX file into reconciliation work tables for one reconciliation number. Write
 * first takes a new process ID from GetProcessID, which also stamps _importID from the clock. It
 * then passes that ID to CheckForExistingData, which looks for leftover import rows for the
 * checkbook and lets the user append, delete or cancel. A Guid.Empty result ends the import with
 * CancelledByUserException; otherwise the inherited CreateTableData writes the rows and its count
 * is returned.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using System.Windows.Forms;

using EvtaNex;
using EvtaNex.Logging;
using EvtaNex.Shared;

using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;

namespace EzBankRec.FileReader.BAL
{
	public partial class OfxEbrWriter : Abstracts.OfxWriter
	{


		#region Fields

		string _importID;
		int _bankRecordSequenceNumber;
		int _reconNumber;

		#endregion
		public OfxEbrWriter(int reconNumber)
		{
			// Only zero is rejected; a negative recon number passes.
			if (reconNumber == 0)
				throw new ArgumentOutOfRangeException("reconNumber", "Cannot be zero");

			this._reconNumber = reconNumber;
		}

		public override Guid CheckForExistingData(IConnection connClass, string checkBook, Guid processID)
		{
			Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

			try
			{
				using (SqlConnection sqlConn = EvtaNex.Sql.SqlHelper.CreateSqlConnection(connClass, true, false))
				{
					sqlConn.Open();
					sqlConn.ChangeDatabase(connClass.Database);

					// Check BankTrxImportsWork for any data..
					// if there is any ask what to do...
					using (TransactionScope scope = EvtaNex.Sql.SqlHelper.BuildTransactionScope(connClass))
					{
						// A failed delete leaves the scope uncompleted, so the deletes done so far roll back.
						bool failed = false;
						try
						{
							// The Append/Delete/Cancel prompt only appears when import work rows
							// already exist for the checkbook; otherwise the incoming ID is kept.
							if (DataModel.Controllers.BankRecTrxImportsWork.Exists(connClass, sqlConn, checkBook))
							{
								switch (Processor.GetUserExitingDataDecision(connClass, checkBook, $"{string.Format(Messages.BankImportDataExistsParm, checkBook)}"))
								{
									case DialogResult.Cancel: return Guid.Empty;
									case DialogResult.Yes: return processID;
									case DialogResult.No:
										// Delete needs a second OK; cancelling that confirmation
										// falls back to appending with the original ID.
										if (MessageBox.Show(string.Format(Messages.AreYouSureDelete), Messages.CaptionWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
											return processID;
										DeleteExistingData(connClass, sqlConn, checkBook, this._reconNumber);
										// After deleting, the import proceeds under a new ID
										// rather than the one passed in.
										return Guid.NewGuid();
									default: return processID;
								}
							}

							return processID;
						}
						catch { failed = true; throw; }
						finally { if (!failed) scope.Complete(); }
					}
				}
			}
			catch (Exception e) { Logger.WriteLineException(e, nameof(CheckForExistingData)); throw; }
		}

		/// <summary>
		/// Clears the import work rows for the checkbook and the matching temp rows for the recon
		/// number, then sets LinkID to 0 on every bank transaction work row of the checkbook. Runs
		/// on the caller's connection inside the caller's transaction scope.
		/// </summary>
		private void DeleteExistingData(IConnection connClass, SqlConnection sqlConn, string checkBook, int reconNum)
		{
			Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

			try
			{
				DataModel.Controllers.BankRecTrxImportsWork.Delete(connClass, sqlConn, checkBook);
				DataModel.Controllers.BankRecTrxMatchingTemp.Delete(connClass, sqlConn, reconNum);
				foreach (var t in DataModel.Controllers.BankRecTrxsWork.Get(connClass, sqlConn, checkBook))
				{
					t.LinkID = 0;
					// Types below 100 also lose their cleared date, cleared amount and ranking; a
					// type of 50 gets the fixed cleared date below and zeros, while 150 keeps them
					// and only has LinkID reset.
					if ((int)t.TRXTYPE.ToEnumValue<CMTrxTypes, short>() < 100)
					{
						t.clearedate = new DateTime(1900, 1, 1);
						t.ClrdAmt = 0;
						t.RANKINGVALUE = 0;
					}
					DataModel.Controllers.BankRecTrxsWork.Write(connClass, sqlConn, t);
				}
			}
			catch (Exception e) { Logger.WriteLineException(e, nameof(DeleteExistingData)); throw; }
		}

		public override Guid GetProcessID(IConnection connClass, string checkbookID)
		{
			Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

			try
			{
				// The import ID is the current local time text with slashes, dots, colons and
				// spaces stripped, so its exact form follows the machine's date format; the
				// checkbook argument plays no part.
				_importID = DateTime.Now.ToString().Replace("/", "").Replace(".", "").Replace(":", "").Replace(" ", "");
				return Guid.NewGuid();
			}
			catch (Exception e) { Logger.WriteLineException(e, nameof(GetProcessID)); throw; }
		}

		public override string ToString()
		{
			return EvtaNex.Shared.Common.PropertiesToString(this);
		}

		public override int Write(IConnection connClass, string filename, string checkBook, System.Xml.Linq.XElement xmlData, ImportMappings importMappings)
		{
			Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

			try
			{
				// Generate a unique process ID for the import...
				Guid processID = GetProcessID(connClass, checkBook);

				// Check for existing Processed Data..
				processID = CheckForExistingData(connClass, checkBook, processID);
				if (processID == Guid.Empty)
				{
					throw new EvtaNex.Exceptions.CancelledByUserException();
				}

				int totalRecordsWritten = 0;
				// The running total starts at zero and CreateTableData returns the updated count.
				totalRecordsWritten = CreateTableData(connClass, filename, checkBook, xmlData, importMappings, processID, totalRecordsWritten);

				return totalRecordsWritten;
			}
			catch (Exception e) { Logger.WriteLineException(e, nameof(Write)); throw; }

		}

	}
}
