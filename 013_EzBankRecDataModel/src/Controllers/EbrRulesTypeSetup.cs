/*
 * Extension methods on IConnection that look up, step through, insert or update, and delete rows
 * of the rules type setup table. Each method builds its own LINQ to SQL data context on the
 * caller's SqlConnection. It opens that connection if needed, switches it to connClass.Database
 * and sets the command timeout. Write and Delete call Exists and then Get to find the stored row,
 * attach the caller's record against it and submit. The VCR Get either picks the first or last row
 * itself or hands off to Next or Previous, throwing EndOfFileException when no row is found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using EvtaNex;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Exceptions;
using EzBankRec.DataModel.Models;

namespace EzBankRec.DataModel.Controllers
{
	[Description("Table=SelreRioRulesTypeSetup")]
	public static class EbrRulesTypeSetup
	{
		#region Delete

		/// <summary>
		/// Rows match record when DescrTypeCode agrees after upper-casing and trimming both sides
		/// and TransactionType is equal. Each match is attached as the original state of record and
		/// marked for deletion. When nothing matches, SubmitChanges runs with no pending changes
		/// and deletes nothing.
		/// </summary>
		public static void Delete(this IConnection connClass, SqlConnection sqlConn, SelreRioRulesTypeSetup record)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				// A TimeOut of 0 is treated as unset and replaced by 300 seconds; any other value
				// is used as given.
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				try
				{
					// Exists and Get each build their own data context on the same sqlConn. The
					// connection is already open here, so they skip opening it.
					if (connClass.Exists(sqlConn, record))
					{
						foreach (SelreRioRulesTypeSetup r in connClass.Get(sqlConn, record))
						{
							db.SelreRioRulesTypeSetups.Attach(record, r);
							db.SelreRioRulesTypeSetups.DeleteOnSubmit(record);
						}
					}
					db.SubmitChanges();
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		#endregion

		#region Exists

		/// <summary>
		/// Count() &gt; 0 becomes true as soon as one row qualifies. The code comparison ignores
		/// case and surrounding spaces, so "abc " with the same transaction type matches a stored
		/// "ABC".
		/// </summary>
		public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string descTypeCode, RulesTrxTypes trxType)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				try
				{
					return (db.SelreRioRulesTypeSetups.Where(r => r.DescrTypeCode.ToUpper().Trim() == descTypeCode.ToUpper().Trim()
														&& r.TransactionType == (byte)trxType).Count() > 0);
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		public static bool Exists(this IConnection connClass, SqlConnection sqlConn, SelreRioRulesTypeSetup @record)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				try
				{
					return (db.SelreRioRulesTypeSetups.Where(r => r.DescrTypeCode.ToUpper().Trim() == record.DescrTypeCode.ToUpper().Trim()
														&& r.TransactionType == record.TransactionType).Count() > 0);
				}
				catch (Exception)
				{
					throw;
				}
			}
		}
		#endregion

		#region Get
		/// <summary>
		/// Because this is an iterator, nothing runs until enumeration starts. That includes
		/// opening the connection and changing the database. The data context is disposed when
		/// enumeration ends or the enumerator is disposed.
		/// </summary>
		public static IEnumerable<SelreRioRulesTypeSetup> Get(this IConnection connClass, SqlConnection sqlConn)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				foreach (SelreRioRulesTypeSetup r in db.SelreRioRulesTypeSetups)
				{
					yield return r;
				}
			}

		}
		/// <summary>
		/// Uses the same code and transaction type filter as the matching Exists overload, but
		/// yields the rows instead of counting them.
		/// </summary>
		public static IEnumerable<SelreRioRulesTypeSetup> Get(this IConnection connClass, SqlConnection sqlConn, string descTypeCode
											, RulesTrxTypes trxType)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				foreach (SelreRioRulesTypeSetup r in db.SelreRioRulesTypeSetups.Where(r => r.DescrTypeCode.ToUpper().Trim()
																== descTypeCode.ToUpper().Trim()
																&& r.TransactionType == (byte) trxType))
				{
					yield return r;
				}
			}
		}

		/// <summary>
		/// Gets the record selected by the VCR button that is pressed
		/// </summary>
		/// <param name="sqlConn">The assigned sqlconnection</param>
		/// <param name="lastRecord">The last record</param>
		/// <returns>SelreRioRulesTypeSetup record</returns>
		/// <param name="vcrButton">The VCR Button that is pressed</param>
		public static SelreRioRulesTypeSetup Get(this IConnection connClass, SqlConnection sqlConn, LastRecord lastRecord
								, string descTypeCode, RulesTrxTypes trxType, VcrButtonTypes vcrButton)
		{
			// Starts as an empty instance, which is only returned unchanged when vcrButton matches
			// none of the cases.
			SelreRioRulesTypeSetup record = new SelreRioRulesTypeSetup();

			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				switch (vcrButton)
				{
					case VcrButtonTypes.First:
						// First sorts by code and then transaction type and takes the top row. An
						// empty table raises EndOfFileException instead of letting First throw.
						if (db.SelreRioRulesTypeSetups.Count() > 0)
						{
							record = db.SelreRioRulesTypeSetups.Select(r => r).OrderBy(r => r.DescrTypeCode)
															.ThenBy(r => r.TransactionType).First();
						}
						else
						{
							throw new EndOfFileException();
						}
						break;

					case VcrButtonTypes.Previous:
						// Previous and Next use their own data contexts and step by code and then
						// description. Their result is returned straight away, and null becomes
						// EndOfFileException.
						record = connClass.Previous(sqlConn, lastRecord);
						if (record != null)
							return record;
						else
							throw new EndOfFileException();

					case VcrButtonTypes.Next:
						record = connClass.Next(sqlConn, lastRecord);
						if (record != null)
							return record;
						else
							throw new EndOfFileException();

					case VcrButtonTypes.Last:
						if (db.SelreRioRulesTypeSetups.Count() > 0)
						{
							// Last reverses the First ordering, giving the row with the highest
							// code and, within that code, the highest transaction type.
							record = db.SelreRioRulesTypeSetups.Select(r => r).OrderByDescending(r => r.DescrTypeCode)
															.ThenByDescending(r => r.TransactionType).First();
						}
						else
						{
							throw new EndOfFileException();
						}
						break;
				}
			}
			return record;

		}

		/// <summary>
		/// Example: with ControlCode "B" and ControlDesc "Cash", any row coded "C" qualifies, and
		/// so does a "B" row whose description sorts after "CASH". The lowest of these is returned.
		/// </summary>
		public static SelreRioRulesTypeSetup Next(this IConnection connClass, SqlConnection sqlConn, LastRecord lastRecord)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				// The candidate needs either a code after the last code, or the same code and a
				// description strictly after the last description. It is then ordered by code and description,
				// and the first is taken. FirstOrDefault returns null when nothing qualifies, and
				// the VCR Get turns that null into EndOfFileException.
				return db.SelreRioRulesTypeSetups.Where(r => r.DescrTypeCode.ToUpper().Trim().CompareTo(lastRecord.ControlCode.ToUpper().Trim()) > 0
															|| (r.DescrTypeCode.ToUpper().Trim().CompareTo(lastRecord.ControlCode.ToUpper().Trim()) == 0
															&& r.Description.ToUpper().Trim().CompareTo(lastRecord.ControlDesc.ToUpper().Trim()) > 0))
															.OrderBy(r => r.DescrTypeCode)
															.ThenBy(r => r.Description).FirstOrDefault();

			}
		}

		/// <summary>
		/// Mirrors Next with every comparison reversed and descending order. With ControlCode "B"
		/// and ControlDesc "Cash", it returns the highest row coded below "B", or the "B" row whose
		/// description sorts just before "CASH".
		/// </summary>
		public static SelreRioRulesTypeSetup Previous(this IConnection connClass, SqlConnection sqlConn, LastRecord lastRecord)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				return db.SelreRioRulesTypeSetups.Where(r => r.DescrTypeCode.ToUpper().Trim().CompareTo(lastRecord.ControlCode.ToUpper().Trim()) < 0
															|| (r.DescrTypeCode.ToUpper().Trim().CompareTo(lastRecord.ControlCode.ToUpper().Trim()) == 0
															&& r.Description.ToUpper().Trim().CompareTo(lastRecord.ControlDesc.ToUpper().Trim()) < 0))
															.OrderByDescending(r => r.DescrTypeCode)
															.ThenByDescending(r => r.Description).FirstOrDefault();

			}
		}

		/// <summary>
		/// Selects by the code and transaction type of record. Write and Delete use these rows as
		/// the stored original state when attaching record.
		/// </summary>
		public static IEnumerable<SelreRioRulesTypeSetup> Get(this IConnection connClass, SqlConnection sqlConn, SelreRioRulesTypeSetup @record)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				foreach (SelreRioRulesTypeSetup r in db.SelreRioRulesTypeSetups.Where(r => r.DescrTypeCode.ToUpper().Trim()
																	== record.DescrTypeCode.ToUpper().Trim()
																	&& r.TransactionType == record.TransactionType))
				{
					yield return r;
				}
			}
		}
		#endregion

		#region Write
		/// <summary>
		/// Updates the row when one matches and inserts record otherwise. On update, record is
		/// attached with the fetched row as its original, so SubmitChanges writes only the columns
		/// that differ. On insert, InsertOnSubmit queues record as a new row.
		/// </summary>
		public static void Write(this IConnection connClass, SqlConnection sqlConn, SelreRioRulesTypeSetup @record)
		{
			using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

				try
				{
					if (connClass.Exists(sqlConn, record))
					{
						foreach (SelreRioRulesTypeSetup r in connClass.Get(sqlConn, record))
						{
							db.SelreRioRulesTypeSetups.Attach(record, r);
						}
					}
					else
					{
						db.SelreRioRulesTypeSetups.InsertOnSubmit(record);
					}

					// Sends the queued insert or update. Failures surface here and are rethrown
					// unchanged by the catch below.
					db.SubmitChanges();
				}
				catch (Exception)
				{
					throw;
				}
			}
		}
		#endregion
	}
}
