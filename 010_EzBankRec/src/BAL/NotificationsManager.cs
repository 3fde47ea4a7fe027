/*
 * Acts as a static relay of notifications between modules. Each public static method logs its
 * entry, then raises the matching static event with the caller's sender and arguments unchanged.
 * Subscribers attach to the events directly, so publishers and subscribers only need to know this
 * class. Exceptions from handlers are treated in two ways: the check-book created and deleted
 * relays log them, pass them to the standard error routine and swallow them, while the company
 * relays log them and rethrow. The instance side holds no state beyond a disposed flag.
 */
using System;
using System.Linq;
using EvtaNex.Common.Descriptor;
using System.Reflection;
using EzBankRec.DataModel.Models;
using EzBankRec.EventArgz;
using Logging = EvtaNex.Logging;
using Shared = EvtaNex.Shared;

namespace EzBankRec.BAL
{
    /// <summary>
    /// Encapsulates all APIs between the Check Recon add-in modules
    /// so that dependencies between the modules are minimized.
    /// </summary>
    public class NotificationsManager : IDisposable
    {
        /// <summary>
        /// The events are static, so every subscription is shared across all instances and lasts
        /// until the subscriber removes it; a handler that never unsubscribes keeps its target
        /// object reachable.
        /// </summary>
        public static event EventHandler<CheckBookReconDeletedEventArgs> OnCheckBookRecon_Deleted;
        public static event EventHandler<CheckBookReconCreatedEventArgs> OnCheckBookRecon_Created;
        public static event EventHandler<CompanyChangedReconEventArgs> OnCompanyRecon_Changed;
        public static event EventHandler<CompanySwitchedEventArgs> OnSwitchCompany;


        #region CheckBookRecon_Deleted
        public static void CheckBookRecon_Deleted(object sender,
            CheckBookReconDeletedEventArgs e)
        {
            // The entry log takes the method and type names from reflection, so it stays correct
            // if the method is renamed.
            Logging.Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // With no subscribers the null-conditional call does nothing. If one handler
                // throws, the handlers after it in the invocation list are not called.
                OnCheckBookRecon_Deleted?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                // The exception is logged, passed to Shared.Common.StandardErrorMessage and not
                // rethrown, so the caller carries on as if the notification succeeded.
                Logging.Logger.WriteLineException(ex, "CheckBookRecon_Deleted");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }
        #endregion

        #region CheckBookRecon_Created
        public static void CheckBookRecon_Created(object sender,
            CheckBookReconCreatedEventArgs e)
        {
            Logging.Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                OnCheckBookRecon_Created?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "CheckBookRecon_Created");
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }
        #endregion

        #region CompanyRecon_Changed
        public static void CompanyRecon_Changed(object sender,
            CompanyChangedReconEventArgs e)
        {
            Logging.Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Raised the same way as the check-book events, but a failure here is not hidden
                // from the caller.
                OnCompanyRecon_Changed?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "CompanyRecon_Changed");
                // A bare throw rethrows the same exception with its stack trace intact, so the
                // publisher must handle it.
                throw;
            }
        }
        #endregion

        #region SwitchCompany
        public static void SwitchCompany(object sender,
            CompanySwitchedEventArgs e)
        {
            Logging.Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                OnSwitchCompany?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "SwitchCompany");
                throw;
            }
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
        #endregion

        #region Dispose
        // Track whether Dispose has been called.
        private bool disposed = false;

        public NotificationsManager()
        {

        }

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);

            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both the Dispose and finalizer paths only set the flag. A second call returns at the
        /// guard and changes nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
        }
        #endregion

        #region Finalize
        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.

        // Do not make destructors in types derived from this type.
        ~NotificationsManager()
        {
            Dispose(false);
        }
        #endregion
    }
}
