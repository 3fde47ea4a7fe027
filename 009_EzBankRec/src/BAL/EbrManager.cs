/*
 * Relays reconciliation created and deleted notifications through two static events. The static
 * handler methods can be wired to a source event and re-raise it unchanged to every subscriber of
 * the matching event. Any exception a subscriber throws is logged and shown through the standard
 * error message instead of reaching the sender. Instances hold no resources, so Dispose only sets
 * a flag.
 */
using System;
using System.Reflection;


using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Sql;
using EvtaNex.Shared;

using EzBankRec.Common.Descriptor;
using EzBankRec.EventArgz;
using Messages = EzBankRec.Common.Descriptor.Messages;



namespace EzBankRec.BAL
{
    public class EbrManager : IDisposable
    {

        #region Events
        /// <summary>
        /// Static, so subscriptions are shared across all instances and stay alive until removed,
        /// whether or not an instance is disposed.
        /// </summary>
        public static event EventHandler<CheckBookReconDeletedEventArgs> OnCheckBookRecon_Deleted;
        public static event EventHandler<CheckBookReconCreatedEventArgs> OnCheckBookRecon_Created;

        #endregion


        #region Fields

        private bool disposed;

        #endregion

        #region Ctor


        public EbrManager()
        { }

        #endregion


        #region Event Handlers
        public static void CheckBookRecon_Created(object sender, CheckBookReconCreatedEventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // The null-conditional call does nothing when there are no subscribers.
                OnCheckBookRecon_Created?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CheckBookRecon_Created");
                // The exception is swallowed here. The raiser never learns that a subscriber
                // failed, and later subscribers in the invocation list are skipped.
                EvtaNex.Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        public static void CheckBookRecon_Deleted(object sender, CheckBookReconDeletedEventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                OnCheckBookRecon_Deleted?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CheckBookRecon_Deleted");
                EvtaNex.Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        #endregion

        #region Public Overrides

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #endregion

        #region Implement IDisposable

        /// <summary>
        /// Public implementation of Dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Nothing to release, so the flag is the only state.
            if (disposed)
                return;

            disposed = true;
        }

        ~EbrManager()
        {
            Dispose(false);
        }

        #endregion
    }
}
