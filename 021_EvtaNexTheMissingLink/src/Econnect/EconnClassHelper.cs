/*
 * Helpers for talking to Dynamics GP through eConnect. SerializeObject hands serialization to
 * Common.SerializeObject and returns its XmlDocument. MakeEconnConnection rebuilds a connection
 * string so that it carries only the server and database and uses Windows integrated security.
 * SetSpecifedFlagsInGPObject uses reflection to set the "Specified" flags on a GP object and
 * returns matching assignment lines as text. RequestData serializes an eConnectType in memory and
 * returns whatever GetEntity sends back. The methods keep no shared state, so they can be called
 * in any order.
 */
namespace EvtaNex.TheMissingLink.Econnect
{
    using Microsoft.Dynamics.GP.eConnect;
    using Microsoft.Dynamics.GP.eConnect.Serialization;
    using System;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using EvtaNex.Common.Descriptor;
    using EvtaNex.Logging.SeriLog;
    using EvtaNex.Xml.Serialization;
    using static EvtaNex.Shared.Common;

    public static class EconnClassHelper
    {
        #region Methods

        /// <summary>
        /// Used to serialize a class object into an XML string.
        /// </summary>
        /// <param name="filename">Temporary file in which the XML string will be stored.</param>
        /// <param name="obj">A class object to be serialized.</param>
        /// <param name="serializer">XmlSerializer object.</param>
        public static XmlDocument SerializeObject(string filename, object obj, XmlSerializer serializer)
        {
            try
            {
                // The filename and serializer are passed through unchanged, and the caller gets
                // the XmlDocument that Common.SerializeObject builds.
                return Common.SerializeObject(filename, obj, serializer);
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace, so callers
                // see the same exception type.
                throw;
            }
        }

        /// <summary>
        /// This is an extension method on string, so it is called as connStr.MakeEconnConnection().
        /// The database argument overrides the one in connStr only when it is non-null; an empty
        /// string still counts as an override.
        /// </summary>
        internal static string MakeEconnConnection(this string connStr, string database = null)
        {
            SqlConnectionStringBuilder connStrBldr = new SqlConnectionStringBuilder(connStr);
            // Only Server and Database are copied across, so any user ID, password or other
            // keyword in connStr is dropped. For example, "Server=S1;Database=D1;User
            // ID=u;Password=p" with no database argument produces "Data Source=S1;Initial
            // Catalog=D1;Persist Security Info=False;Integrated Security=SSPI".
            SqlConnectionStringBuilder connStrBldr2 = new SqlConnectionStringBuilder()
            {
                ["Server"] = connStrBldr["Server"],
                ["Database"] = (database == null ? connStrBldr["Database"] : database),
                PersistSecurityInfo = false
            };

            // Integrated Security is appended as raw text rather than set on the builder, so it
            // always ends up as the last keyword.
            return connStrBldr2.ConnectionString + ";Integrated Security=SSPI";
        }

        /// <summary>
        /// The returned string is generated C# text for logging or copying; it is never executed
        /// here. Only the properties whose type matches Messages.PropertyTypeString are actually
        /// set to true on gpObj.
        /// </summary>
        internal static string SetSpecifedFlagsInGPObject(object gpObj)
        {
            try
            {
                string custString = string.Empty;

                // Properties are sorted by name so the generated lines come out in a stable order.
                // Any property whose name contains "Specified" is matched, not only names that end
                // with it.
                foreach (var property in gpObj.GetType().GetProperties().Where(p => p.Name.Contains("Specified")).OrderBy(p => p.Name))
                {
                    // The base property name is found by removing every occurrence of "Specified",
                    // so "QTYSpecified" pairs with "QTY". A flag is touched only when its base
                    // value is non-null.
                    if (gpObj.GetType().GetProperty(property.Name.Replace("Specified", "")).GetValue(gpObj, null) != null)
                    {
                        // For "QTYSpecified" this appends "itemRecord.QTYSpecified =
                        // (itemRecord.QTY != null ? true :false);" followed by a newline.
                        custString += string.Format("itemRecord.{0} = (itemRecord.{1} != null ? true :false);{2}", property.Name, property.Name.Replace("Specified", ""), Environment.NewLine);
                        if (property.PropertyType.FullName == Messages.PropertyTypeString)
                        {
                            property.SetValue(gpObj, true, null);
                        }
                    }
                }

                return custString;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Serializes using the runtime type of eConnType, so a subclass instance is written with
        /// its own members rather than as the base type.
        /// </summary>
        private static string RequestData(eConnectType eConnType, string connString)
        {
            try
            {
                using (eConnectMethods eConnect = new eConnectMethods())
                {
                    MemoryStream memStream = new MemoryStream();
                    XmlSerializer xmlSerializer = new XmlSerializer(eConnType.GetType());
                    xmlSerializer.Serialize(memStream, eConnType);
                    // The stream has to be rewound to the start after serializing; otherwise the
                    // reader would begin at the end of the stream and Load would find no XML.
                    memStream.Position = 0;
                    XmlTextReader reader = new XmlTextReader(memStream);
                    XmlDocument xmlDocTest = new XmlDocument();
                    xmlDocTest.Load(reader);
                    // GetEntity receives the document's OuterXml together with the connection
                    // string, and its string result is returned unchanged.
                    string sTest = eConnect.GetEntity(connString, xmlDocTest.OuterXml);
                    memStream.Dispose();

                    return sTest;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Methods

        #region Enums

        private enum Actions
        {
            AllDocuments = 0,
            Inserts = 1,
            Updates = 2,
            Deletes = 3,
            SeparateDocs = 4,
            CombinedDocs = 5
        }

        /// <summary>
        /// The value of each constant is identical to its name.
        /// </summary>
        internal static class DocTypes
        {
            public const string Cash_Receipt = "Cash_Receipt";
            public const string Employee = "Employee";
            public const string GL_Accounts = "GL_Accounts";
            public const string GL_Hist_Trans = "GL_Hist_Trans";
            public const string GL_Open_Trans = "GL_Open_Trans";
            public const string GL_Work_Trans = "GL_Work_Trans";
            public const string Item = "Item";
            public const string Item_ListPrice = "Item_ListPrice";
            public const string ItemPriceLevels = "ItemPriceLevels";
            public const string Payables_History_Transaction = "Payables_History_Transaction";
            public const string Payables_Posted_Transaction = "Payables_Posted_Transaction";
            public const string Payables_Transaction = "Payables_Transaction";
            public const string PO_History_Transaction = "PO_History_Transaction";
            public const string PO_Receiving_Hist_Trans = "PO_Receiving_Hist_Trans";
            public const string PO_Receiving_Transaction = "PO_Receiving_Transaction";
            public const string Project_Acct_Contract = "Project_Acct_Contract";
            public const string Project_Acct_Contract_Template = "Project_Acct_Contract_Template";
            public const string Project_Acct_Cost_Category = "Project_Acct_Cost_Category";
            public const string Project_Acct_Employee_Rate = "Project_Acct_Employee_Rate";
            public const string Project_Acct_EmployeeExpense = "Project_Acct_EmployeeExpense";
            public const string Project_Acct_Equipment_Rate = "Project_Acct_Equipment_Rate";
            public const string Project_Acct_MiscLog = "Project_Acct_MiscLog";
            public const string Project_Acct_Position_Rate = "Project_Acct_Position_Rate";
            public const string Project_Acct_Project = "Project_Acct_Project";
            public const string Project_Acct_Project_Access = "Project_Acct_Project_Access";
            public const string Project_Acct_Project_Template = "Project_Acct_Project_Template";
            public const string Project_Acct_Timesheet = "Project_Acct_Timesheet";
            public const string Purchase_Order_Transaction = "Purchase_Order_Transaction";
            public const string Receivables_Hist_Trans = "Receivables_Hist_Trans";
            public const string Receivables_Posted_Transaction = "Receivables_Posted_Transaction";
            public const string Receivables_Transaction = "Receivables_Transaction";
            public const string RM_SalesPerson = "RM_SalesPerson";
            public const string Sales_History_Transaction = "Sales_History_Transaction";
            public const string Sales_Transaction = "Sales_Transaction";
            public const string UOFM = "UOFM";
            public const string Vendor = "Vendor";
            public const string Vendor_Balance = "Vendor_Balance";
            public const string VendorItem = "VendorItem";
        }

        private enum ForList
        {
            DoNotReturnXml = 0,
            ReturnXml = 1
        }

        private enum ForLoad
        {
            DoNotLoadQuery = 0,
            LoadQuery = 1
        }

        private enum OutputTypes
        {
            List = 0,
            MasterDocuments = 1,
            CompleteDocument = 2,
            Remove = 3
        }

        private enum Remove
        {
            DoNotRemove = 0,
            Remove = 1
        }

        #endregion Enums
    }
}
