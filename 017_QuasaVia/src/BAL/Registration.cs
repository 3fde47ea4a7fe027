/*
 * Decides whether the product is registered, or still inside an evaluation window, by reading rows
 * keyed to the product's id from Dynamics system tables. Every database method clones ConnClass,
 * initialises the clone, binds a data context, then opens its own SqlConnection from the clone's
 * connection string and switches to the system database. CheckTicklerKeys compares an encryption
 * of the site name against three stored key parts. CheckTicklerDate decrypts the date that
 * AddTicklerEncryptedDateField stores in the PASSWRD column, so that column must exist before it
 * is read. ValidateTicklerKeysAndDate uses the date only when the key check fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Authentication;
using MSVB = Microsoft.VisualBasic;

namespace QuasaVia.BAL
{
    /// <summary>
    /// Owns a connection template and releases it on Dispose, so callers should wrap an instance in
    /// a using block.
    /// </summary>
    internal class Registration : IDisposable
    {
        #region Constants
        public const string SystemDB = "DYNAMICS";
        /// <summary>
        /// Column count that CheckTicklerTable compares with the reader's FieldCount for the
        /// product's SY026000 row.
        /// </summary>
        public const short TicklerFieldCount = 4;
        public enum ProductID
        {
            /// <summary>
            /// Serves as DICTID in SY026000, as PRODID in TWO03500, and as the last part of the key
            /// material in CheckTicklerKeys.
            /// </summary>
            Ecr = 3828
        }

        public enum TicklerFieldNames
        {
            /// <summary>
            /// ToString yields the column name that is added by AddTicklerEncryptedDateField and
            /// read by CheckTicklerDate.
            /// </summary>
            PASSWRD
        }

        /// <summary>
        /// AES key for stored dates and part of the key material for registration keys; changing it
        /// stops existing dates from decrypting and existing keys from matching.
        /// </summary>
        public const string Seed = "REPLACE_WITH_SEED";
        /// <summary>
        /// Length in days of the evaluation window that ValidateTicklerKeysAndDate enforces.
        /// </summary>
        public const short EvaluationdDays = 30;

        /// <summary>
        /// Thrown by CheckTicklerDate when the product row has a null PASSWRD.
        /// </summary>
        public const string RegistrationError1 = "You are using an un-authorized version of this software.  Please contact your reseller to continue using the product.";
        /// <summary>
        /// Thrown by ValidateTicklerKeysAndDate once the window has run out.
        /// </summary>
        public const string RegistrationError2 = "Your product evaluation period has expired.  Please contact your reseller to continue using or un-install this product.";
        public const string RegistrationError3 = "Error during registration check.  Table is of non-standard nature or missing.";

        #endregion

        /// <summary>
        /// Ensures the connection is disposed on the first Dispose call only.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Template connection; the methods below open clones of it rather than this instance.
        /// </summary>
        private EvtaNex.Connection _connection = new EvtaNex.Connection();

        public EvtaNex.Connection ConnClass
        {
            get
            {
                return _connection;
            }
            set
            {
                _connection = value;
            }
        }

        public Registration() { }

        /// <summary>
        /// Reads the product's SY026000 rows and checks the first one: exactly four columns gives
        /// false, any other count true, for example five columns gives true; no row at all gives
        /// false.
        /// </summary>
        public bool CheckTicklerTable()
        {
            using (var conn = (EvtaNex.Connection)ConnClass.Clone())
            {
                conn.Init();
                using (var dc = new DAL.CompanyDataDataContext())
                {
                    conn.dbConnect(dc);
                    string sSQLCmd = string.Empty;
                    try
                    {
                        string sConnString = conn.SecuredConnectionString.ConvertToUnsecureString();
                        System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                        System.Data.SqlClient.SqlDataReader dr = null;
                        cn.ConnectionString = sConnString;
                        cn.Open();
                        // SY026000 is queried in the system database, not in the company database
                        // the connection starts in.
                        cn.ChangeDatabase(conn.SysDatabase);
                        cmd.Connection = cn;
                        sSQLCmd = "select * from sy026000 where dictid = " + Convert.ToString((int)ProductID.Ecr);
                        cmd.CommandText = sSQLCmd;
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // Only the first row decides the result, because both branches
                                // return.
                                if (dr.FieldCount == TicklerFieldCount)
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                        }
                        dr.Close();
                        cmd.Dispose();
                        cn.Dispose();
                        dc.Connection.Close();
                    }

                    catch (Exception ex)
                    {
                        throw ex;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Adds a nullable 40-character PASSWRD column to SY026000, then writes the encrypted
        /// current time into the product's row. If the ALTER fails, for example because the column
        /// already exists, the exception is rethrown and nothing is written. Returns true only
        /// after both commands succeed.
        /// </summary>
        public bool AddTicklerEncryptedDateField()
        {
            using (var conn = (EvtaNex.Connection)ConnClass.Clone())
            {
                conn.Init();
                using (var dc = new DAL.CompanyDataDataContext())
                {
                    conn.dbConnect(dc);
                    string sSQLCmd = string.Empty;
                    string sConnString = conn.SecuredConnectionString.ConvertToUnsecureString();
                    System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                    cn.ConnectionString = sConnString;
                    cn.Open();
                    cn.ChangeDatabase(conn.SysDatabase);
                    cmd.Connection = cn;
                    sSQLCmd = "ALTER TABLE SY026000 ADD PASSWRD VARCHAR(40) NULL";
                    try
                    {
                        cmd.CommandText = sSQLCmd;
                        cmd.ExecuteNonQuery();
                        string nDate = SetDateValue(MSVB.DateAndTime.Now);
                        DateTime nGetDate = GetDateValue(nDate);
                        sSQLCmd = "update sy026000 set passwrd = @passwrd WHERE DICTID = " + Convert.ToString((int)ProductID.Ecr);
                        cmd.CommandText = sSQLCmd;
                        // The encrypted date is passed as a parameter and trimmed before storage.
                        cmd.Parameters.AddWithValue("@passwrd", nDate.Trim());
                        cmd.ExecuteNonQuery();
                    }

                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    cmd.Dispose();
                    cn.Dispose();
                    dc.Connection.Close();
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns the decrypted PASSWRD date from the first matching row, throws
        /// RegistrationError1 if that value is null, and returns 1900-01-01 if no row matches.
        /// </summary>
        public DateTime CheckTicklerDate()
        {
            using (var conn = (EvtaNex.Connection)ConnClass.Clone())
            {
                conn.Init();
                using (var dc = new DAL.CompanyDataDataContext())
                {
                    conn.dbConnect(dc);
                    string sSQLCmd = string.Empty;
                    string sConnString = conn.SecuredConnectionString.ConvertToUnsecureString();
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                    System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
                    System.Data.SqlClient.SqlDataReader dr = null;
                    cn.ConnectionString = sConnString;
                    cn.Open();
                    cn.ChangeDatabase(conn.SysDatabase);
                    cmd.Connection = cn;
                    sSQLCmd = "SELECT * FROM SY026000 WHERE DICTID = " + Convert.ToString((int)ProductID.Ecr);
                    cmd.CommandText = sSQLCmd;
                    dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            if (dr[TicklerFieldNames.PASSWRD.ToString()] == System.DBNull.Value)
                            {
                                throw new ApplicationException(RegistrationError1);
                            }
                            else
                            {
                                return GetDateValue((string)dr[TicklerFieldNames.PASSWRD.ToString()]);

                            }
                        }
                    }
                    dr.Close();
                    cmd.Dispose();
                    cn.Dispose();
                    dc.Connection.Close();
                }
            }
            // With no row, this early date makes ValidateTicklerKeysAndDate treat the evaluation
            // as expired whenever the keys fail.
            return new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// Looks up the product's TWO03500 row; SingleOrDefault throws if more than one row matches
        /// and yields null, hence false, if none does.
        /// </summary>
        public bool CheckTicklerKeys()
        {
            using (var conn = (EvtaNex.Connection)ConnClass.Clone())
            {
                conn.Init();
                using (var dc = new DAL.CompanyDataDataContext())
                {
                    conn.dbConnect(dc);
                    System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    var _regn = dc.TWO03500s.Where(k => k.PRODID == (int)ProductID.Ecr).SingleOrDefault();
                    if (_regn == null)
                    {
                        return false;
                    }
                    string nBuild = version.Build.ToString();
                    // Key material is build:Seed:product id, so with build 12 it reads "12:" +
                    // Seed + ":3828"; a new build number changes the expected keys.
                    string nResult = CryptoGP.Encryption((_regn.SITENAME.Trim()).ConvertToSecureString(), (nBuild + ":" + Seed + ":" + Convert.ToString((int)ProductID.Ecr)).ConvertToSecureString());
                    if (string.IsNullOrEmpty(nResult))
                    {
                        return false;
                    }
                    // For results over 40 characters, chars 0–19, 20–39 and the rest are trimmed
                    // and upper-cased, then compared with the trimmed stored keys, so stored keys
                    // must be upper case to match. A 45-character result leaves a 5-character
                    // third part.
                    if (nResult.Trim().Length > 40)
                    {
                        if (nResult.Substring(0, 20).Trim().ToUpper() != _regn.REGNKEYS_1.Trim())
                        {
                            return false;
                        }
                        if (nResult.Substring(20, 20).Trim().ToUpper() != _regn.REGNKEYS_2.Trim())
                        {
                            return false;
                        }
                        if (nResult.Substring(40, nResult.Length - 40).Trim().ToUpper() != _regn.REGNKEYS_3.Trim())
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (nResult.Trim().Length > 30)
                    {
                        MessageBox.Show("e");
                        if (nResult.Substring(0, 15).Trim().ToUpper() != _regn.REGNKEYS_1.Trim())
                        {
                            return false;
                        }
                        if (nResult.Substring(5, 3).Trim().ToUpper() != _regn.REGNKEYS_2.Trim())
                        {
                            return false;
                        }
                        if (nResult.Substring(8, nResult.Length - 8).Trim().ToUpper() != _regn.REGNKEYS_3.Trim())
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        // Results of 30 characters or fewer throw instead of returning false.
                        throw new ApplicationException("Unexpected condition in registration key check");
                    }
                }
            }
        }

        /// <summary>
        /// Never returns false: valid keys give true without reading the date. Otherwise the window
        /// has expired when nDate minus 30 days is later than the stored date. With nDate March 31
        /// the limit is March 1, so a stored February 20 throws while a stored March 5 returns
        /// true.
        /// </summary>
        public bool ValidateTicklerKeysAndDate(DateTime nDate)
        {
            if (CheckTicklerKeys() == false)
            {
                if (MSVB.DateAndTime.DateAdd(MSVB.DateInterval.Day, -EvaluationdDays, nDate) > CheckTicklerDate())
                {
                    throw new Exception(RegistrationError2);
                }
            }

            return true;
        }

        /// <summary>
        /// Convert.ToString formats the date in the current culture, and GetDateValue parses it the
        /// same way, so writer and reader need the same date format.
        /// </summary>
        public string SetDateValue(DateTime nDate)
        {
            try
            {
                return CryptoAES.Encrypt(Convert.ToString(nDate).ConvertToSecureString(), Seed.ConvertToSecureString());
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Decrypts with Seed and parses with DateValue, which keeps only the date part, so the
        /// time of day is dropped.
        /// </summary>
        public DateTime GetDateValue(string nDate)
        {
            try
            {
                return MSVB.DateAndTime.DateValue(CryptoAES.Decrypt(nDate, Seed.ConvertToSecureString()).ConvertToUnsecureString());
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Ignores the disposing flag, disposes the connection the first time only and clears the
        /// field, so ConnClass is null afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (ConnClass != null)
                {
                    ConnClass.Dispose();
                }
                _connection = null;
            }
            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
