using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

using EvtaNex;
using EvtaNex.Attributes;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

using Descriptor = EvtaNex.Common.Descriptor;
using Shared = EvtaNex.Shared.Common;

namespace EzBankRec.BAL
{
	/// <summary>
	/// Public interface to create and process ezBankRec reconciliation data.
	/// </summary>
	public class Reconcile : IDisposable
	{
		/// <summary>
		/// Set once by the constructor: after construction the connection and reconInfo are
		/// non-null and the checkbook ID is non-empty.
		/// </summary>
		private readonly IConnection _connection;
		private readonly string _checkBookID;
		private readonly Reconciliation _reconInfo;

		// ReSharper disable once CollectionNeverQueried.Local
		private Queue<decimal> _noteIndexs = new Queue<decimal>();
		/// <summary>
		/// public interface to create and process ezBankRec reconciliation data.
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="checkBookID"></param>
		/// <param name="reconInfo"></param>
		/// <param name="debug"></param>
		public Reconcile(IConnection connection, string checkBookID, Reconciliation reconInfo, bool debug = false)
		{
			// Every argument is checked before any field is set, so a failed check assigns
			// nothing. The exception is logged and rethrown unchanged.
			Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (connection is null)
				{
					throw new ArgumentNullException("connection");
				}

				if (string.IsNullOrEmpty(checkBookID))
				{
					throw new ArgumentNullException("checkBookID");
				}

				if (reconInfo is null)
				{
					throw new ArgumentNullException("reconInfo");
				}

				Logger.Debug = debug;
				_connection = connection;
				_checkBookID = checkBookID;
				_reconInfo = reconInfo;

				Logger.WriteLine("ConnClass: " + connection);
			}
			catch (Exception ex)
			{
				Logger.WriteLineException(ex);
				throw;
			}
		}

		/// <summary>
		/// Replach main data in bank reconciliation table and update gl.
		/// </summary>
		public void Process()
		{
			ProgressForm progress = null;

			Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// ShowDialog blocks this thread until the form is closed, so the posting work runs
				// on a task that is started before the dialog opens. The task quits the form when
				// it finishes, on success and on failure.
				progress = new ProgressForm(Assembly.GetExecutingAssembly());

				// set title.
				progress.ApplicationTitle = "Posting Reconciliation Data";

				// set other parameters.
				progress.CopyrightDate = "ezBank Reconciliation " + new DateTime(2008, 1, 1).ToString("MM/dd/yyyy");

				CancellationTokenSource ts = new CancellationTokenSource();
				CancellationToken ct = ts.Token;

				int numberOfPhases = 4;
				var task = new Task(() => ProcessAsync(progress, numberOfPhases, ct)); //Using a lambda expression to take advantage of the Action definition.
				try
				{
					task.Start();
//Using TPL the cpu runs just above idle.
// ReSharper disable once LocalizableElement
					progress.ShowDialog(); //Shows the window and prevents the remainder of code from being processed until it is closed via thread method.
					// A task failure arrives as an AggregateException. Flattening it passes the
					// first underlying exception on to the caller.
					task.Wait(ct);
				}
				catch (AggregateException ae)
				{
					Logger.WriteLine("Aggragate Exception:");
					Logger.WriteLineException(ae.Flatten().InnerException);
					throw ae.Flatten().InnerException;
				}
				finally
				{
					Logger.WriteLine("Quit Task start");
					progress?.Quit();
					Logger.WriteLine("Quit Task Complete");
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLine("Outside Exception:");
				Logger.WriteLineException(ex);
				// The standard error message is shown before rethrowing, so the caller still
				// receives the exception.
				Shared.StandardErrorMessage(ex);
				throw;
			}
		}

		/// <summary>
		/// Runs on the task thread. Totals, the recon master, bank records, imports and clean-up
		/// all use one connection inside one transaction scope. An exception in any phase leaves
		/// the scope without Complete, so the writes made inside it are rolled back.
		/// </summary>
		private void ProcessAsync(ProgressForm progress, int numberOfPhases, CancellationToken cancellationToken)
		{
			Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				var phaseCount = numberOfPhases;
				GPTotals gpTotals = new GPTotals();

				using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(_connection, true, false))
				{
					sqlConn.Open();
					sqlConn.ChangeDatabase(_connection.Database);

					// A timeout of zero counts as unset and falls back to 360. The value is used
					// as minutes, so 360 gives the transaction scope six hours.
					var timeout = _connection.TimeOut != 0 ? _connection.TimeOut : 360;
					Logger.WriteLine($"Time: {timeout}");
					Logger.WriteLine($"TimeSpan: {TimeSpan.FromMinutes(timeout)}");

					// insert note index values in temp table for import of apply records
					GetNoteIndexValues(sqlConn, _reconInfo.ReconNumber, _checkBookID);

					// The note index queue must already be filled here, because phase 2 passes it
					// to PostTrxRecRecords.
					using (var scope = SqlHelper.BuildTransactionScope(_connection, TimeSpan.FromMinutes(timeout)))
					{
						sqlConn.EnlistTransaction(Transaction.Current);
						gpTotals.GetTotals(_connection, sqlConn, _reconInfo, new PaymentTypes(), new ReceiptTypes());

						// 1) update gl reconciliation master
						var percentCompleted = unchecked((1 * 100) / phaseCount);
						progress?.PercentCompleted("Updating GP Recon Master", percentCompleted);
						UpdateGPReconciliationMaster(gpTotals, sqlConn);

						// 2) insert gl unreconciled records, delete gl cleared/recon records
						// resulting in records that represent transactions in the gl that
						// ledger2000 does not recognize
						using (Posting post = new Posting(_connection, sqlConn, _checkBookID,cancellationToken))
						{
							percentCompleted = unchecked((2 * 100) / phaseCount);
							progress?.PercentCompleted("Updating GP bank records", percentCompleted);
							post.PostTrxRecRecords(sqlConn,_noteIndexs);

							// 3) insert transactions created in ez that were imported into gp
							percentCompleted = unchecked((3 * 100) / phaseCount);
							progress?.PercentCompleted("Posting Imported Data...", percentCompleted);
							post.PostTrxImportsRecords(sqlConn);

							// 4) clean up
							percentCompleted = unchecked((4 * 100) / phaseCount);
							progress?.PercentCompleted("Clean up...", percentCompleted);
							post.ClearLinkRecords(sqlConn);
						}

						// This is reached only when all four phases return without an exception.
						scope.Complete();
					}
				}
				Logger.WriteLine("Quit Task-a start");
				progress?.Quit();
				progress?.Dispose();
				Logger.WriteLine("Quit Task-a Complete");
			}
			catch (Exception ex)
			{
				// ReSharper disable once PossibleNullReferenceException
				progress?.Quit();
				// ReSharper disable once PossibleNullReferenceException
				progress?.Dispose();
				Logger.WriteLineException(ex);
				// If cancellation was requested, an OperationCanceledException replaces the
				// original exception. Otherwise the original is rethrown.
				cancellationToken.ThrowIfCancellationRequested();
				throw;
			}
		}

		[ExtendedDebug]
		private void GetNoteIndexValues(SqlConnection sqlConn, int reconNumber, string checkbookID)
		{
			Logger.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// Only work records with TRXTYPE 101 or higher get a note index, one per record,
				// queued in enumeration order.
				IEnumerable<TWO_BankTrxRec_WORK> records = BankRecTrxsWork.Get(_connection, sqlConn, reconNumber, checkbookID).Where(r => r.TRXTYPE >= 101);
				foreach (var record in records)
				{
					var noteIndex = (decimal)SYCompanyMaster.GetNextNoteIndex(_connection, sqlConn, _connection.Database);
					_noteIndexs.Enqueue(noteIndex);
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLineException(ex);
				throw;
			}
		}

		public override string ToString()
		{
			return Shared.PropertiesToString(this);
		}

		// ReSharper disable once UnusedMember.Local
		private int GetRecordCount()
		{
			Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(_connection, true, false))
				{
					sqlConn.Open();
					sqlConn.ChangeDatabase(_connection.Database);

					var count = BankRecTrxsWork.Count(_connection, sqlConn, _reconInfo.ReconNumber, _checkBookID);
					return count;
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLineException(ex);
				throw;
			}
		}

		private void UpdateGPReconciliationMaster(GPTotals gpTotals, SqlConnection sqlConn)
		{
			Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				CM20500 cmConn = null;
				// Each returned row overwrites cmConn, so if several rows come back, the last one
				// is the one updated and written.
				CMReconciliationMaster.Get(_connection, sqlConn, _checkBookID, _reconInfo.ReconNumber)
					.IsEmpty(true, typeof(CM20500).Name + " - " + _reconInfo.ReconNumber.ToString())
					.ForEach(r => cmConn = r);

				// Only these counts and totals come from gpTotals. Every other column of the
				// fetched row is written back as it was read.
				cmConn.ClrdDep = gpTotals.ClearedDepositCount;
				cmConn.ClrdDepAmt = gpTotals.ClearedDeposits;

				cmConn.ClrdPay = gpTotals.ClearedPaymentCount;
				cmConn.ClrePayAmt = gpTotals.ClearedPayments;

				cmConn.OUTDEPTOT = gpTotals.OutstandingDeposits;
				cmConn.OUTPAYTOT = gpTotals.OutstandingPayments;

				cmConn.IINADJTOT = gpTotals.AdjustmentIncreases;
				cmConn.DECADJTOT = gpTotals.AdjustmentDecreases;

				CMReconciliationMaster.Write(_connection, sqlConn, cmConn);
			}
			catch (Exception ex)
			{
				Logger.WriteLineException(ex);
				throw;
			}
		}

		#region IDisposable Support

		// Flag: Has Dispose already been called?
		private bool disposed;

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
		~Reconcile()
		{
			Dispose(false);
		}
		#endregion

	}
}
