/*
 * Base for registration managers that cannot be created without a Connection: a null argument
 * throws ArgumentNullException, and the reference is kept in a private field. ToString delegates
 * to Shared.Common.PropertiesToString.
 */
using System;
using EvtaNex.Logging;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.Common.Abstracts
{
    public abstract class RegistrationManager
    {
        #region Fields

        private Connection _connClass;

        #endregion Fields

        public RegistrationManager(Connection connClass)
        {
            if (connClass == null)
            {
                throw new ArgumentNullException(nameof(connClass));
            }

            this._connClass = connClass;
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
