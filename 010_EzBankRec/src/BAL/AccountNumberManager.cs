/*
 * Keeps track of the account chosen on a data editor form and keeps that form's account field and
 * description box in step with it. The constructor checks its arguments and initializes the
 * connection if it is not already initialized. The index and string overloads of Set open a SQL
 * connection, look the account up and pass the result to the object overload. The object overload
 * stores the account and writes it to the form. Get returns whatever the last Set stored, which is
 * null before any Set has run.
 */
namespace EzBankRec.BAL
{
    using System;
    using System.Linq;
    using AccountNumberObj = EvtaNex.Models;
    using BASE = EvtaNex;
    using Common = EvtaNex.Data.Common;
    using Core = EvtaNex.Sql.SqlHelper;
    using Data = EzBankRec.DataModel;
    using Desc = EvtaNex.Common.Descriptor;
    using EzSQL = EvtaNex.Exceptions;
    using Logging = EvtaNex.Logging.Logger;
    using PAL = EzBankRec.PAL;
    using Reflection = System.Reflection;
    using Teller = EzBankRec.DataModel.Controllers;

    /// <summary>
    /// Account Number Manager
    /// </summary>
    internal class AccountNumberManager
    {
        /// <summary>
        /// Account Number Object
        /// </summary>
        private Data.Models.AccountNumber _currentAccountNumber;

        /// <summary>
        /// Connection class
        /// </summary>
        private EvtaNex.IConnection _connClass;

        /// <summary>
        /// Checkbook identity
        /// </summary>
        private string _checkbookID;

        /// <summary>
        /// Record buffer
        /// </summary>
        private Teller.SelreRioDataEditorSourceString _recordBuffer;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountNumberManager" /> class.
        /// </summary>
        /// <param name="connClass">Connection class</param>
        /// <param name="checkBookID">Checkbook identity</param>
        /// <param name="frm">Parent form</param>
        public AccountNumberManager(BASE.IConnection connClass, string checkBookID, PAL.DataEditorForm frm)
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            // All three arguments are checked before any field is assigned, so a failed
            // construction leaves no partly filled manager.
            if (connClass is null)
            {
                throw new ArgumentNullException(nameof(connClass));
            }

            if (frm is null)
            {
                throw new ArgumentNullException(nameof(frm));
            }

            // IsNullOrEmpty means an empty checkbook string is rejected with
            // ArgumentNullException, just like null.
            if (string.IsNullOrEmpty(checkBookID))
            {
                throw new ArgumentNullException(nameof(checkBookID));
            }

            // Init runs only when needed, so the connection is ready for CreateSqlConnection in
            // the lookup overloads of Set.
            if (!connClass.IsInitialized)
            {
                connClass.Init(false, false);
            }

            this.Frm = frm;
            _connClass = connClass;
            _checkbookID = checkBookID;
        }

        /// <summary>
        /// Gets or sets the parent form
        /// </summary>
        public PAL.DataEditorForm Frm { get; set; }

        /// <summary>
        /// Gets signal if the account number has changed
        /// </summary>
        public bool Changed { get; private set; }

        /// <summary>
        /// Gets the blank account
        /// </summary>
        public string BlankAccount => Frm.BlankAccount;

        /// <summary>
        /// Gets the account number
        /// </summary>
        /// <returns>Data.AccountNumber</returns>
        internal Data.Models.AccountNumber Get()
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                return _currentAccountNumber;
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(Get));
                throw;
            }
        }

        /// <summary>
        /// Set the account number
        /// </summary>
        /// <param name="accountNumber">Account Number</param>
        /// <returns>True</returns>
        internal bool Set(Data.Models.AccountNumber accountNumber)
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            if (accountNumber is null)
            {
                throw new ArgumentNullException(nameof(accountNumber));
            }

            try
            {
                // The account is stored before the form is updated, so if the copy below throws,
                // the field still holds the new account even though the exception is rethrown.
                _currentAccountNumber = accountNumber;

                // An account with an empty number string, such as the empty model used after a
                // failed lookup, skips the copy, and the form field is not handed an object.
                if (!string.IsNullOrEmpty(accountNumber.AccountNumberString))
                {
                    var accountNumberObj = new AccountNumberObj.AccountNumber();
                    // CopyTo returns the mappings it could not complete, so any returned entry
                    // means the library model is only partly filled.
                    var mappings = Common.CopyTo(accountNumber, accountNumberObj, null);

                    if (mappings.Count() != 0)
                    {
                        throw new EzSQL.CopyToObjectException(accountNumber.GetType(), accountNumberObj.GetType(), mappings);
                    }

                    this.Frm.GPAccountNumberField.SetAccountNumber(accountNumberObj);
                }

                // An AccountIndex of 0 shows the form's BlankAccount text and an empty description
                // instead of the account's own values. Any other index shows the number and the
                // trimmed description, so AccountDescription must be non-null in that case.
                this.Frm.GPAccountNumberField.Text = accountNumber.AccountIndex == 0 ? this.Frm.BlankAccount : accountNumber.AccountNumberString;
                this.Frm.txtAccountDescription.Text = accountNumber.AccountIndex == 0 ? string.Empty : accountNumber.AccountDescription.Trim();

                return true;
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(Set));
                throw;
            }
        }

        /// <summary>
        /// Set the account number based off the account index
        /// </summary>
        /// <param name="accountIndex">Account Index</param>
        /// <returns>True</returns>
        internal bool Set(int accountIndex)
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The connection is disposed when the using block ends, including when a lookup
                // throws.
                using (var conn = Core.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    // Switching to the configured database makes the master-table lookups run
                    // there rather than in the connection's default database.
                    conn.ChangeDatabase(_connClass.Database);

                    if (Teller.AccountIndexMaster.Exists(_connClass, conn, accountIndex))
                    {
                        // SingleOrDefault throws if the lookup returns more than one row. If the
                        // second lookup yields null, the object overload of Set throws
                        // ArgumentNullException.
                        var accountIndexObject = Teller.AccountIndexMaster.Get(_connClass, conn, accountIndex).SingleOrDefault();
                        var accountNumberObject = Teller.AccountNumberMaster.Get(_connClass, conn, accountIndexObject).SingleOrDefault();

                        this.Set(accountNumberObject);
                    }
                    else
                    {
                        // An index with no master record clears the form through an empty model
                        // instead of throwing.
                        this.Set(new Data.Models.AccountNumber());
                    }
                }

                // Returns true whether or not the index was found, so callers cannot use this
                // value to detect a miss.
                return true;
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(Set));
                throw;
            }
        }

        /// <summary>
        /// Set the account number
        /// </summary>
        /// <param name="accountNumber">Account number string</param>
        /// <returns>Return if was set</returns>
        internal bool Set(string accountNumber)
        {
            // Stays false unless the account string is found, so the caller can tell when there
            // was no match. The form is still cleared on a miss.
            bool returnValue = false;

            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (var conn = Core.CreateSqlConnection(_connClass, true, false))
                {
                    conn.Open();
                    conn.ChangeDatabase(_connClass.Database);

                    // The lookup here is by account number string rather than by index. After
                    // that, the steps match the index overload.
                    if (Teller.AccountIndexMaster.Exists(_connClass, conn, accountNumber))
                    {
                        returnValue = true;

                        var accountIndexObject = Teller.AccountIndexMaster.Get(_connClass, conn, accountNumber).SingleOrDefault();
                        var accountNumberObject = Teller.AccountNumberMaster.Get(_connClass, conn, accountIndexObject).SingleOrDefault();

                        this.Set(accountNumberObject);
                    }
                    else
                    {
                        this.Set(new Data.Models.AccountNumber());
                    }
                }

                return returnValue;
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(Set));
                throw;
            }
        }
    }
}
