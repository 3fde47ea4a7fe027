/*
 * Reads, counts, inserts, updates and deletes MC40000 rows in the company database named by
 * connClass.Database, through static extension methods on IConnection. Every method builds its own
 * LINQ to SQL context over the caller's SqlConnection, opens the connection if needed, switches it
 * to that database and applies the configured timeout. Write and the single-record Delete first
 * call Exists and Get, each on a separate context, to find the stored row by DEX_ROW_ID. They then
 * attach the passed record against that row on their own context before submitting.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex;
using EvtaNex.Common.Descriptor;
using EvtaNex.Shared;
using System.ComponentModel;

namespace EzBankRec.DataModel.Controllers
{
	[Description("Table=MC40000")]
	public static class FunctionalCurrencyMaster
	{
		public static int Count(this IConnection connClass, SqlConnection sqlConn, int currID)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				// ChangeDatabase acts on the caller's connection itself, so the work runs against
				// connClass.Database whatever database the connection was on before.
				db.Connection.ChangeDatabase(connClass.Database);
				// A TimeOut of 0 falls back to 300 seconds; any other value, such as 60, is used
				// as given.
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
				// Counts rows whose FUNCRIDX equals currID; with no match the result is 0.
				return db.MC40000s.Where(r => r.FUNCRIDX == currID).Count();
			}
		}

		public static void Delete(this IConnection connClass, SqlConnection sqlConn, MC40000 record)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
				try
				{
					if (Exists(connClass, sqlConn, record))
					{
                        foreach (var rec in Get(connClass, sqlConn, record))
                        {
                            // Attach with the stored row as the original brings the caller's
                            // record into this context, so DeleteOnSubmit can mark it for removal.
                            db.MC40000s.Attach(record, rec);
                            db.MC40000s.DeleteOnSubmit(record);
                        }
					}
					// When Exists is false nothing was queued, and SubmitChanges has no change to
					// send.
					db.SubmitChanges();
				}
				catch
				{
					throw;
				}
			}
		}

		public static void Delete(this IConnection connClass, SqlConnection sqlConn)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
				try
				{
					// Removes every row in one command, with no rows loaded first:
					// Messages.SqlDeleteAll is formatted with the company database name and the
					// table name read from the TableAttribute mapped on MC40000.
					var sql = string.Format(Messages.SqlDeleteAll, connClass.Database, typeof(MC40000).GetAttributeValue((System.Data.Linq.Mapping.TableAttribute ta) => ta.Name));
					db.ExecuteCommand(sql);
				}
				catch
				{
					throw;
				}
			}
		}

		public static IEnumerable<MC40000> Get(this IConnection connClass, SqlConnection sqlConn, MC40000 record)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

				// The body runs only when the result is enumerated, so the context and connection
				// setup happen then. The context is disposed when enumeration ends or the
				// enumerator is disposed.
				foreach (var rec in db.MC40000s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
					yield return rec;
			}
		}

		public static IEnumerable<MC40000> Get(this IConnection connClass, SqlConnection sqlConn, int currID)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

				foreach (var rec in db.MC40000s.Where(r => r.FUNCRIDX == currID))
					yield return rec;
			}
		}

		public static IEnumerable<MC40000> Get(this IConnection connClass, SqlConnection sqlConn)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

				// Select(r => r) applies no filter, so every row of the table is returned.
				foreach (var rec in db.MC40000s.Select(r => r))
					yield return rec;
			}
		}

		public static bool Exists(this IConnection connClass, SqlConnection sqlConn, MC40000 record)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
				try
				{
					// A row counts as existing by DEX_ROW_ID alone; no other field of record is
					// compared.
					return db.MC40000s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
				}
				catch
				{
					throw;
				}
			}
		}

		public static void Write(this IConnection connClass, SqlConnection sqlConn, MC40000 record)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
				try
				{
                    if(Exists(connClass, sqlConn, record))
                    {
                        foreach (var rec in Get(connClass, sqlConn, record))
                        {
                            // Attach(record, rec) registers record as a modified version of the
                            // stored row, so SubmitChanges updates it. When no stored row matches,
                            // the record is queued for insert instead.
                            db.MC40000s.Attach(record, rec);
                        }
                    }
                    else
                        db.MC40000s.InsertOnSubmit(record);
					
					db.SubmitChanges();
				}
				catch
				{
					throw;
				}
			}
		}
	}
}
