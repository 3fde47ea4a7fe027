/*
 * A class declaring a timeout constant, static debug, connection and serializer fields, and a
 * per-instance eConnect document-number helper. Its only behaviour is ToString through
 * Shared.Common.PropertiesToString.
 */
using EvtaNex.Common;
using EvtaNex.Data;
using EvtaNex.Econnect.Models;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Abstracts
{
    public class PaymentTypesEconnect
    {
        const int timeOut = 500;
        static bool debug = false;
        static Connection connClass;
        static System.Security.SecureString connectionString;
        Microsoft.Dynamics.GP.eConnect.GetNextDocNumbers docCreator = new Microsoft.Dynamics.GP.eConnect.GetNextDocNumbers();
        private static System.Xml.Serialization.XmlSerializer ser;

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
