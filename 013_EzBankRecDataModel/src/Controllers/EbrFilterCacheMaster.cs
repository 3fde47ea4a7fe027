#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Linq;
	using System.ComponentModel;

	#region [ Common Master ]
	/// <summary>
    /// Controller for SelreRioFilterCache
    /// </summary>	
	[Description("Table=SelreRioFilterCache")]
    public static class EbrFilterCacheMaster
	{
		#region [ Common Methods ]
        		
		/// <summary>
		/// The function returns total count by given Guid.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
        /// <param name="sqlConn">Object of SqlConnection.</param>
        /// <param name="resultStringID">Primary Key.</param>
        /// <returns>Return total count for Gudi.</returns>		
		public static int Count(
            this EvtaNex.IConnection connClass,
            SqlConnection sqlConn,
            System.Guid resultStringID)
        {
            // Every method opens a new context on the shared sqlConn, opens it if needed, and
            // switches it to connClass.Database. That switch persists on sqlConn after the method
            // returns. A TimeOut of 0 is treated as 300 seconds rather than as no limit.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // Only ResultStringID is counted here. The SQL runs as COUNT on the server, and a
                // GUID with no rows gives 0.
                return db.SelreRioFilterCaches
                .Where(r => r.ResultStringID == resultStringID)
                .Count();
            }
        } // Count
		
		/// <summary>
		/// The method deletes a record from the SqlConnection with by matching primary keys. 
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="record">SelreRioFilterCache object for deleting.</param>
        public static void Delete(
            this EvtaNex.IConnection connClass,
            SqlConnection sqlConn,
            SelreRioFilterCache record)
        {
            // The ChangeDatabase and timeout set up here apply only to this context. The Exists
            // and Get calls below create their own contexts and repeat the setup.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try
                {
					// Exists opens its own data context on the same sqlConn and switches database
					// again, so this check and the Get below each run as separate queries on the
					// shared connection.
					if (connClass.Exists(sqlConn, record))
					{
						foreach (SelreRioFilterCache delete in Get(connClass,
							sqlConn, 
							record))
					    {
							// Attach pairs the caller's record as the current entity with the
							// fetched row as its original state, so the delete keys on the stored
							// values. The loop runs at most once per DEX_ROW_ID match, and a
							// second match would attach the same record twice and throw.
							db.SelreRioFilterCaches.Attach(record, delete);
							db.SelreRioFilterCaches.DeleteOnSubmit(record);
							
						}
					}
					
					// SubmitChanges always runs, even when Exists found nothing. With no pending
					// changes it sends no statement, so deleting a missing row does nothing and
					// does not throw.
					db.SubmitChanges();
                }
                catch (System.Exception)
                {
                    // A bare throw rethrows with the original stack trace, so callers see the LINQ
                    // to SQL or SqlClient exception unchanged.
                    throw;
                }
            }
        } // Delete
		
		/// <summary>
		/// The method deletes a record from SqlConnection. 
		/// </summary>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="record">SelreRioFilterCache object for deleting.</param>
        public static void Delete(
            this SqlConnection sqlConn,
            SelreRioFilterCache record)
        {
            // There is no ChangeDatabase or timeout in this overload, so it depends on sqlConn
            // having already been switched, for example by an earlier call that took connClass.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }
                
                try
                {
					// This Exists overload also skips ChangeDatabase, so the existence check and
					// the delete both see the connection's current database.
					if (sqlConn.Exists(record))
					{
						foreach (SelreRioFilterCache delete in Get(sqlConn, 
							record))
					    {
							// Same pairing as the overload that takes connClass, but neither the
							// database nor the timeout is changed here. The delete runs against
							// whatever database sqlConn is already on, using the context's default
							// command timeout.
							db.SelreRioFilterCaches.Attach(record, delete);
							db.SelreRioFilterCaches.DeleteOnSubmit(record);
						}
					}


                    db.SubmitChanges();
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        } // Delete
		
		/// <summary>
		/// The method deletes all records from the SelreRioFilterCache table. 
		/// </summary>
        /// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		public static void Delete(this EvtaNex.IConnection connClass, SqlConnection sqlConn)
        {
            // This removes every row in the table in a single raw statement, with no filter and no
            // per-row existence check.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try
                {
					// The table name comes from the TableAttribute on SelreRioFilterCache, so a
					// renamed mapping changes the delete target without touching this method.
					string tableName = EvtaNex.Shared.Common.GetAttributeValue<System.Data.Linq.Mapping.TableAttribute, string>(typeof(SelreRioFilterCache), (ta) => ta.Name);
					
					// SqlDeleteAll is a format string with database at {0} and table at {1}. This
					// line takes it from EvtaNex.Common.Descriptor.Messages, while the filtered
					// deletes below take it from EzBankRec.Common.Descriptor.Messages. Both are
					// string-formatted into raw SQL, so the database name from connClass is
					// spliced into the text unparameterised.
					string sqlStringDelete = string.Format(EvtaNex.Common.Descriptor.Messages.SqlDeleteAll, connClass.Database, tableName);
					// ExecuteCommand runs right away rather than at SubmitChanges, which is why no
					// SubmitChanges follows. The returned row count is discarded.
					db.ExecuteCommand(sqlStringDelete);
					
				}
                catch (System.Exception)
                {
                    throw;
                }
            }
        } // Delete
		
		/// <summary>
		/// The method deletes the records of the SelreRioFilterCache table matching the given GUIDs. 
		/// </summary>
        /// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="preProcessID">Passed PreProcessor GUID.</param>
		/// <param name="otherStringID">Passed Incomming GUID or Result GUID.</param>
		/// <param name="filterCacheType">Describe for FilterCacheTypes.</param>
		public static void Delete(this EvtaNex.IConnection connClass, 
			SqlConnection sqlConn, 
            System.Guid preProcessID,
			System.Guid otherStringID,
			EzBankRec.Common.Descriptor.FilterCacheTypes filterCacheType = Common.Descriptor.FilterCacheTypes.incommingStringID)
        {
            // This is a raw delete of every row matching preProcessID plus one other identifier.
            // The default filterCacheType selects IncommingStringID.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try
                {
					string sqlWhere = string.Empty;
					switch (filterCacheType)
                    {
						case Common.Descriptor.FilterCacheTypes.incommingStringID:
							// {1} here is a placeholder for ExecuteCommand, not for string.Format,
							// because it is appended after Format has already run. It binds to
							// otherStringID as the second parameter.
							sqlWhere = " AND [IncommingStringID] = {1}";
							break;
						case Common.Descriptor.FilterCacheTypes.resultStringID:
							sqlWhere = " AND [ResultStringID] = {1}";
							break;
						// Any value other than resultStringID, preProcessID included, filters on
						// IncommingStringID. For example, passing preProcessID deletes rows
						// matching PreProcessID = preProcessID AND IncommingStringID =
						// otherStringID.
						default:
							sqlWhere = " AND [IncommingStringID] = {1}";
							break;
					}
					
					string tableName = EvtaNex.Shared.Common.GetAttributeValue<System.Data.Linq.Mapping.TableAttribute, string>(typeof(SelreRioFilterCache), (ta) => ta.Name);
					
					// The WHERE clause is concatenated after Format so that {0} and {1} survive as
					// ExecuteCommand placeholders. If SqlDeleteAll already held a WHERE, the SQL
					// would end up with two.
					string sqlStringDelete = string.Format(EzBankRec.Common.Descriptor.Messages.SqlDeleteAll, connClass.Database, tableName) 
					+ " WHERE [PreProcessID] = {0}"
					+ sqlWhere;
					// ExecuteCommand turns {0} and {1} into SQL parameters, preProcessID then
					// otherStringID, so the GUIDs themselves are never inlined as text.
					db.ExecuteCommand(sqlStringDelete, preProcessID, otherStringID);
					
					// The raw delete has already been executed and no entities are tracked, so
					// this SubmitChanges sends nothing.
					db.SubmitChanges();
					
				}
                catch (System.Exception)
                {
                    throw;
                }
            }
        } // Delete

		/// <summary>
		/// The method deletes the records of the SelreRioFilterCache table matching the given GUID. 
		/// </summary>
        /// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="guidID">Passed PreProcessor (or) Incomming (or) Result GUID.</param>
		/// <param name="filterCacheType">FilterCacheTypes (default: preProcessID).</param>
		public static void Delete(this EvtaNex.IConnection connClass, 
			SqlConnection sqlConn, 
            System.Guid guidID,
			EzBankRec.Common.Descriptor.FilterCacheTypes filterCacheType = Common.Descriptor.FilterCacheTypes.preProcessID)
        {
            // The default filterCacheType here is preProcessID, which differs from the other GUID
            // overloads that default to IncommingStringID.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try
                {
					string sqlWhere = string.Empty;
					switch (filterCacheType)
                    {
						case Common.Descriptor.FilterCacheTypes.preProcessID:
							// {0} becomes the single ExecuteCommand parameter, guidID. Whichever
							// case applies, exactly one column is filtered.
							sqlWhere = " WHERE [PreProcessID] = {0}";
							break;
						case Common.Descriptor.FilterCacheTypes.incommingStringID:
							sqlWhere = " WHERE [IncommingStringID] = {0}";
							break;
						case Common.Descriptor.FilterCacheTypes.resultStringID:
							sqlWhere = " WHERE [ResultStringID] = {0}";
							break;
						// Values outside the three cases fall back to PreProcessID, which matches
						// this overload's default. The Exists and Get overloads fall back to
						// IncommingStringID instead.
						default:
							sqlWhere = " WHERE [PreProcessID] = {0}";
							break;
					}
					
					string tableName = EvtaNex.Shared.Common.GetAttributeValue<System.Data.Linq.Mapping.TableAttribute, string>(typeof(SelreRioFilterCache), (ta) => ta.Name);
					
					string sqlStringDelete = string.Format(EzBankRec.Common.Descriptor.Messages.SqlDeleteAll, connClass.Database, tableName) 
					+ sqlWhere;
					// Deleting by one GUID can remove many rows. For example, every cache row of a
					// preprocessing run goes when filtering by PreProcessID.
					db.ExecuteCommand(sqlStringDelete, guidID);
					
					db.SubmitChanges();
					
				}
                catch (System.Exception)
                {
                    throw;
                }
            }
        } // Delete

		/// <summary>
		/// The method checks whether the record exists in the SqlConnection.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="record">SelreRioFilterCache object for verifying.</param>
		/// <returns>Returns true if record exists in the table, else returns false.</returns>
        public static bool Exists(this EvtaNex.IConnection connClass,
            SqlConnection sqlConn,
            SelreRioFilterCache record)
        {
            // This is a DEX_ROW_ID lookup inside the database that connClass names.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try
                {
					// Only DEX_ROW_ID is compared, so the record's other fields are ignored. A new
					// record whose DEX_ROW_ID is still its default counts as existing only if a
					// row with that id is stored.
					return db.SelreRioFilterCaches.Where(r=>r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        } // Exists
		
		/// <summary>
		/// The method checks whether the record exists in the SqlConnection.
		/// </summary>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="record">SelreRioFilterCache object for verifying.</param>
		/// <returns>Returns true if record exists in the table, else returns false.</returns>
        public static bool Exists(this SqlConnection sqlConn,
            SelreRioFilterCache record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }
                
                try
                {
					// Same row-id check as above, but on the connection's current database and
					// with the default timeout.
					return db.SelreRioFilterCaches.Where(r=>r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        } // Exists
		
		/// <summary>
		/// Verifies if the Guid exisits in the PreProcessID / IncommingStringID / ResultStringID column of the table SelreRioFilterCache.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="guid">PreProcessID / IncommingStringID / ResultStringID guid.</param>
		/// <param name="filterCacheType">FilterCacheTypes (default: incommingStringID).</param>
		/// <returns>Returns true if Guid exists in the column, else returns false.</returns>
		public static bool Exists(this EvtaNex.IConnection connClass, SqlConnection sqlConn, 
            System.Guid guid,
			EzBankRec.Common.Descriptor.FilterCacheTypes filterCacheType = Common.Descriptor.FilterCacheTypes.incommingStringID)
        {
            // The existence check is on the column chosen by filterCacheType, and the default is
            // IncommingStringID.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try
                {
					switch (filterCacheType)
                    {
						case Common.Descriptor.FilterCacheTypes.preProcessID:
							// Count() > 0 is translated to a server-side COUNT, so rows are not
							// loaded. It still counts every match rather than stopping at the
							// first.
							return db.SelreRioFilterCaches.Where(r=>r.PreProcessID == guid).Count() > 0;
						case Common.Descriptor.FilterCacheTypes.incommingStringID:
							return db.SelreRioFilterCaches.Where(r=>r.IncommingStringID == guid).Count() > 0;
						case Common.Descriptor.FilterCacheTypes.resultStringID:
							return db.SelreRioFilterCaches.Where(r=>r.ResultStringID == guid).Count() > 0;
						// The unmatched case falls back to IncommingStringID, in line with this
						// overload's default.
						default:
							return db.SelreRioFilterCaches.Where(r=>r.IncommingStringID == guid).Count() > 0;
					}
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        } // Exists
		
		/// <summary>
		/// The method selects a single record.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="record">SelreRioFilterCache object containing primary keys.</param>
		/// <returns>Returns a object of SelreRioFilterCache with the values from the table.</returns>
        public static IEnumerable<SelreRioFilterCache> Get(this EvtaNex.IConnection connClass,
            SqlConnection sqlConn,
            SelreRioFilterCache record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // This is an iterator, so none of the code above it, including opening and
                // switching the connection, runs until the caller starts enumerating. The context,
                // and the connection state it changed, stay live until enumeration ends or the
                // enumerator is disposed.
                foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
				.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    // Each yielded entity belongs to this context, which is disposed when the
                    // iteration finishes. Changes made to it afterwards are not tracked anywhere.
                    yield return obj;
                }
            }
        } // Get
		
		/// <summary>
		/// The method selects a single record.
		/// </summary>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="record">SelreRioFilterCache object containing primary keys.</param>
		/// <returns>Returns a object of SelreRioFilterCache with the values from the table.</returns>
		public static IEnumerable<SelreRioFilterCache> Get(this SqlConnection sqlConn,
            SelreRioFilterCache record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Deferred like the other Get overloads. Because there is no ChangeDatabase, the
                // query reads from whatever database sqlConn is on when enumeration begins.
                foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
				.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    yield return obj;
                }
            }
        } // Get
		
		/// <summary>
		/// The function returns a Result filtercache list by Incomming Guid.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
        /// <param name="sqlConn">Object of SqlConnection.</param>
        /// <param name="incommingStringID">Incomming StringID.</param>
        /// <returns>Result filtercache global list.</returns>
        public static IEnumerable<SelreRioFilterCache> Get(this EvtaNex.IConnection connClass, 
            SqlConnection sqlConn, 
            System.Guid incommingStringID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // This overload has the same signature shape as the one below without
                // filterCacheType. A call with (sqlConn, guid) binds here and always filters on
                // IncommingStringID.
                foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
                    .Where(r => r.IncommingStringID == incommingStringID))
                {
                    yield return obj;
                }

            }
        } // Get
		
		/// <summary>
		/// The function returns a Result filtercache list by Guid.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
        /// <param name="sqlConn">Object of SqlConnection.</param>
        /// <param name="guid">PreProcessID / IncommingStringID / ResultStringID Guid.</param>
		/// <param name="filterCacheType">FilterCacheTypes (default: incommingStringID).</param>
        /// <returns>Result filtercache global list.</returns>
        public static IEnumerable<SelreRioFilterCache> Get(this EvtaNex.IConnection connClass, 
            SqlConnection sqlConn, 
            System.Guid guid,
			EzBankRec.Common.Descriptor.FilterCacheTypes filterCacheType = Common.Descriptor.FilterCacheTypes.incommingStringID)
        {
            // The column filtered on follows filterCacheType, and nothing is read until
            // enumeration starts.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

				// The filter is chosen at the first MoveNext, not at the call. An unknown type
				// falls back to IncommingStringID.
				switch (filterCacheType)
                {
					case Common.Descriptor.FilterCacheTypes.preProcessID:
						foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
							.Where(r => r.PreProcessID == guid))
						{
							yield return obj;
						}
					break;
					case Common.Descriptor.FilterCacheTypes.incommingStringID:
						foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
							.Where(r => r.IncommingStringID == guid))
						{
							yield return obj;
						}
					break;
					case Common.Descriptor.FilterCacheTypes.resultStringID:
						foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
							.Where(r => r.ResultStringID == guid))
						{
							yield return obj;
						}
					break;
					default:
						foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
							.Where(r => r.IncommingStringID == guid))
						{
							yield return obj;
						}
					break;
				}
            }
        } // Get

		/// <summary>
		/// The method selects a Result filtercache list.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="processorID">Processor unique id.</param>
		/// <param name="incommingID">Incomming unique id.</param>
		/// <returns>Result object of lazy loaded filtercached.</returns>
        public static IEnumerable<SelreRioFilterCache> Get(this EvtaNex.IConnection connClass,
            SqlConnection sqlConn,
            System.Guid processorID,
            System.Guid incommingID)
        {
            // This returns the cache rows that link one preprocessing run to one incoming record.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // Both conditions must hold, and ResultStringID is not considered, so rows for
                // every result of this preprocessing and incoming pair are returned.
                foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
					.Where(r => r.PreProcessID == processorID && r.IncommingStringID == incommingID))
                {
                    yield return obj;
                }
            }
        } // Get
		
		/// <summary>
		/// The method selects a Result filtercache list.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>        
		/// <param name="processorID">Processor unique id.</param>
		/// <param name="resultID">Result unique id.</param>
		/// <param name="incommingID">Incomming unique id.</param>
		/// <returns>Result object of lazy loaded filtercached.</returns>
        public static IEnumerable<SelreRioFilterCache> Get(this EvtaNex.IConnection connClass,
            SqlConnection sqlConn,
            System.Guid processorID,
            System.Guid resultID,
            System.Guid incommingID)
        {
            // This returns the cache rows that match one preprocessing run, one result and one
            // incoming record all together.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // All three identifiers must match. A Guid.Empty argument matches only rows that
                // actually store Guid.Empty.
                foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
					.Where(r => r.ResultStringID == resultID && r.PreProcessID == processorID && r.IncommingStringID == incommingID))
                {
                    yield return obj;
                }
            }
        } // Get
		
		/// <summary>
		/// The method selects a Result filtercache list.
		/// </summary>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="processorID">Processor unique id.</param>
		/// <param name="resultID">Result unique id.</param>
		/// <param name="incommingID">Incomming unique id.</param>
		/// <returns>Result object of lazy loaded filtercached.</returns>
        public static IEnumerable<SelreRioFilterCache> Get(this SqlConnection sqlConn,
            System.Guid processorID,
            System.Guid resultID,
            System.Guid incommingID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Same three-way match, but on the connection's current database and with the
                // default timeout, because ChangeDatabase is not called.
                foreach (SelreRioFilterCache obj in db.SelreRioFilterCaches
					.Where(r => r.ResultStringID == resultID && r.PreProcessID == processorID && r.IncommingStringID == incommingID))
                {
                    yield return obj;
                }
            }
        } // Get
		
		/// <summary>
		/// The method writes a new record in the table or updates if it already exists.
		/// </summary>
		/// <param name="connClass">Object of IEBR-SQL Connection.</param>
		/// <param name="sqlConn">SqlConnection object.</param>
		/// <param name="record">SelreRioFilterCache object for Writing / Updating.</param>
        public static void Write(
            this EvtaNex.IConnection connClass,
            SqlConnection sqlConn,
            SelreRioFilterCache record)
        {
            // This is an upsert keyed on DEX_ROW_ID, where a match updates the stored row and no
            // match inserts the record.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // Check State of Connection.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    // Open connection for SubmiteChanges.
                    db.Connection.Open();
                }

                // Change Database.
                db.Connection.ChangeDatabase(connClass.Database);

                // Change TimeOut.
                db.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try
                {
                    // Flag for Exists.
                    bool IsExists = false;

                    // The match is by DEX_ROW_ID only, so updating a row means the caller's record
                    // must carry the stored row id. A record with any other id is inserted as a
                    // new row.
                    foreach (SelreRioFilterCache obj in
                        db.SelreRioFilterCaches.Where(
							r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                    {
                        // Found same record.
                        IsExists = true;

                        // Set New values.
                        obj.IncommingStringID = record.IncommingStringID;
                        // Only the three GUID columns are copied onto the stored row. Any other
                        // columns keep their stored values.
                        obj.PreProcessID = record.PreProcessID;
                        obj.ResultStringID = record.ResultStringID;
                    }
                    
                    // Write Data.
                    if (!IsExists)
                    {
                        // The caller's record object itself is inserted and becomes tracked by
                        // this context. After SubmitChanges, LINQ to SQL writes any
                        // server-generated values back into it, if the mapping marks them as
                        // generated.
                        db.SelreRioFilterCaches.InsertOnSubmit(record);
                    }

                    // One SubmitChanges covers both the updates and the insert. If it throws,
                    // nothing in this call is committed.
                    db.SubmitChanges();
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        } // Write
		
		#endregion [ Common Methods ]
	 }
		#endregion [ Common Master ]
}
#pragma warning restore 1591
