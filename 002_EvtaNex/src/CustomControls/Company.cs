/*
 * Loads the list of companies from a system database, using the credentials typed into a login
 * form, and lists the ODBC data source names to choose from. FillCompanyList reads the form's
 * fields and builds the query from the Messages templates. It sets up a Connection, turns that
 * object's secured connection string into a plain one to open a SqlConnection, and reads one
 * Company per row. Each row goes into the returned list and, as a separate object, into the form's
 * Companies list. The form's Connected flag is set only after every row has been read.
 */
namespace EvtaNex.CustomControls
{
    using EvtaNex.Data;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using EvtaNex.Authentication;
    using EvtaNex.CustomControls.Descriptor;

    [Serializable]
    public class Company
    {
        string CompanyName_ = string.Empty;
        int CompanyID_ = 0;
        string InterID_ = String.Empty;

        public string CompanyName
        {
            get
            {
                return CompanyName_;
            }
            set
            {
                CompanyName_ = value;
            }
        }

        public int CompanyID
        {
            get
            {
                return CompanyID_;
            }

            set
            {
                CompanyID_ = value;
            }
        }

        public string InterID
        {
            get
            {
                return InterID_;
            }

            set
            {
                InterID_ = value;
            }
        }

        /// <summary>
        /// Only the keys of the ODBC source collection are kept; any values that go with them are
        /// dropped.
        /// </summary>
        public static List<string> GetDataSources()
        {
            var odbcList = Connectivity.ListODBCsources();

            var sourceList = (from o in odbcList
                              select o.Key).ToList();

            return sourceList;
        }

        /// <summary>
        /// Returns null rather than an empty list when the password or user ID is empty or no ODBC
        /// items are listed. In that case frm.Companies and frm.Connected are left untouched.
        /// </summary>
        public static List<Company> FillCompanyList(DravonixLogin frm)
        {
            try
            {
                var companies = new List<Company>();

                //if the password is empty, or there are no drivers listed, don't even try to validate, because
                //it'll come back as a failed login...
                if (!string.IsNullOrEmpty(frm.txtPassword.Text) &&
                    !string.IsNullOrEmpty(frm.txtUserID.Text) &&
                    frm.ddlOdbcDrivers.Items.Count > 0)
                {
                    // The database name is bracketed with each ']' doubled, so "a]b" becomes
                    // "[a]]b]" and fills {0}. {1} gets either the active-only where clause or
                    // SqlStmtCompanyListWhereStmtTrue.
                    var sqlstmt = string.Format(Messages.SqlStmtCompanyList,
                                                "[" + frm.txtSystemDatabase.Text.Trim().Replace("]", "]]") + "]",
                                                frm.cbActiveOnly.Checked
                                                    ? Messages.SqlStmtCompanyListWhereStmtActive
                                                    : Messages.SqlStmtCompanyListWhereStmtTrue);

                    var companylist = new List<Company>();
                    // The form's list is replaced before connecting, so an exception while reading
                    // rows leaves it empty or holding only the rows read so far.
                    frm.Companies = new List<Company>();

                    using (var cx = new Connection())
                    {
                        cx.Database = frm.txtSystemDatabase.Text.Trim();
                        cx.SysDatabase = frm.txtSystemDatabase.Text.Trim();
                        cx.User = frm.txtUserID.Text.Trim();
                        // The password is held as a SecureString inside the Connection and is
                        // turned back into plain text only when the SqlConnection is built below.
                        cx.Password = Security.ConvertToSecureString(frm.txtPassword.Text);
                        cx.Server =frm.ddlOdbcDrivers.SelectedItem.ToString();

                        // Init runs after every property has been assigned and before
                        // SecuredConnectionString is read.
                        cx.Init();


                        using (var connection = new SqlConnection(Security.ConvertToUnsecureString(cx.SecuredConnectionString)))
                        {
                            connection.Open();
                            try
                            {
                                using (SqlCommand command = new SqlCommand(sqlstmt, connection))
                                {
                                    var reader = command.ExecuteReader();
                                    while (reader.Read())
                                    {
                                        // Columns are read by position (0 the int-cast ID, 1 the
                                        // name, 2 INTERID), matching the select order in
                                        // SqlStmtCompanyList. A NULL name or INTERID makes
                                        // GetString throw.
                                        companylist.Add(new Company { CompanyID = reader.GetInt32(0), CompanyName = reader.GetString(1), InterID = reader.GetString(2) });
                                        // This builds a second, separate instance, so a change to
                                        // an item in one list does not show up in the other.
                                        frm.Companies.Add(new Company { CompanyID = reader.GetInt32(0), CompanyName = reader.GetString(1), InterID = reader.GetString(2) });
                                    }
                                }

                                //if no errors are thrown, then 
                                //the validation is successful..
                                frm.Connected = true;

                                return companylist;
                            }
                            catch (Exception )
                            {
                                throw;
                            }
                        }
                    }
                }
                return null;
            }
            catch (ConnectionException e)
            {
                // Only the message of the ConnectionException is carried over, prefixed with
                // "Connection Exception: ". The original is not attached as an inner exception.
                throw new Exception(string.Format("Connection Exception: {0}", e.Message));
            }
            catch (Exception )
            {
                throw;
            }
        }
    }
}
