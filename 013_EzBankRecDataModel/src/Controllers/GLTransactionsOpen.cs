/*
 * Reads GL20000 rows for one account index and one transaction date from the company database. The
 * caller's connection is opened and switched each time the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex;
using EvtaNex.Common.Descriptor;
using System.ComponentModel;

namespace EzBankRec.DataModel.Controllers
{
	[Description("Table=GL20000")]
	public static class GLTransactionsOpen
	{
		public static IEnumerable<GL20000> Get(this IConnection connClass, SqlConnection sqlConn, int accountIndex, DateTime trxDate)
		{
			using (var db = new CompanyDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.Database);
				db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

				// trxDate.Date drops any time part of the argument before the equality test.
				foreach (var rec in db.GL20000s.Where(r => r.ACTINDX == accountIndex && r.TRXDATE == trxDate.Date))
					yield return rec;
			}
		}
	}
}
