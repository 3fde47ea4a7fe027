using EzBankRec.Common.Interfaces;
using EzBankRec.DataModel.Controllers;

using System;
using System.Data.SqlClient;
using System.Reflection;

using EvtaNex;
using EvtaNex.Attributes;
using EvtaNex.Logging;
using EvtaNex.Shared;

using Descriptor = EvtaNex.Common.Descriptor;
using Shared = EvtaNex.Shared.Common;

namespace EzBankRec.BAL
{

	/// <inheritdoc />
	/// <summary>
	/// Class used to create the ezBankRec transations via 
	/// </summary>
	public class TransactionEntry : IApplication, IDisposable
	{
		/// <summary>
		/// Constructor for the application core handed to the data editor, which keeps no
		/// connection of its own.
		/// </summary>
		public TransactionEntry()
		{
		}

		/// <inheritdoc />
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connClass">The EzBankRec.Connection class for this application run.</param>
		/// <param name="sqlConn">The database connection.</param>
		/// <param name="checkbookID">The ID of the check book.</param>
		public TransactionEntry(Connection connClass, SqlConnection sqlConn, string checkbookID)
		{
			// The checkbook ID is checked first, so a null or empty ID is reported even when the
			// connections are also null.
			Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (string.IsNullOrEmpty(checkbookID)) throw new ArgumentNullException("checkbookID");
				_connClass = connClass ?? throw new ArgumentNullException("connClass");
				// The connection is kept for every query but is not opened here, and Dispose does
				// not close it.
				_sqlConn = sqlConn ?? throw new ArgumentNullException("sqlConn");
				_checkbookID = checkbookID;
			}
			catch (Exception ex)
			{
				Logger.WriteLineException(ex);
				throw;
			}
		}

		/// <summary>
		/// The database in which the ezBankRec tables resides.
		/// </summary>
		private readonly Connection _connClass;

		/// <summary>
		/// The database connection to use in all the CRUD operations.
		/// </summary>
		private readonly SqlConnection _sqlConn;

		/// <summary>
		/// The checkbook ID for which the reconcilation is running.
		/// </summary>
		private readonly string _checkbookID;

		/// <summary>
		/// Get a bank transaction records using the rec number.
		/// </summary>
		/// <param name="cmrecnum">The receon number (primary key) of GP.</param>
		/// <returns>A single EzBankRec.DataModel.Controllers.TWO_BankTrxRec_WORK record defined by its cmrecnum.</returns>
		public TWO_BankTrxRec_WORK GetBankTrxRecord(decimal cmrecnum)
		{
			// Each matching row overwrites record, so if several rows match, the last one is
			// returned. The label given to IsEmpty names the table and the number, for example
			// "TWO_BankTrxRec_WORK - 42".
			TWO_BankTrxRec_WORK record = null;
			BankRecTrxsWork.Get(_connClass, _sqlConn, _checkbookID, cmrecnum).IsEmpty(true, typeof(TWO_BankTrxRec_WORK).Name + " - " + cmrecnum)
				.ForEach(r => record = r);
			return record;
		}

		/// <summary>
		/// The next CM record number for an adjustment: one step of 16384 past the highest of the
		/// three sequence numbers given.
		/// </summary>
		public decimal DetermineNextAdjustmentCMRecnum(decimal seqnumber, decimal maxGPSeqNumber, decimal maxEbrSeqnumber)
		{
			return Math.Max(seqnumber, Math.Max(maxGPSeqNumber, maxEbrSeqnumber)) + 16384;
		}

		public override string ToString()
		{
			return Shared.PropertiesToString(this);
		}

		#region IDisposable Support

		/// <summary>
		/// Has Dispose already been called?
		/// </summary>
		[System.ComponentModel.Description("HasHas Dispose already been called?")]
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
		~TransactionEntry()
		{
			Dispose(false);
		}
		#endregion
	}
}
