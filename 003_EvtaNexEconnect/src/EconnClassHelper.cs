/*
 * Builds eConnect connection strings, wraps eConnect serialization and entity retrieval, and
 * defines receivables customer and applied-document models. A connection string is reduced to its
 * server and database and switched to Windows authentication. Objects become XML either through
 * the shared serializer helper or, in GetEntity, through an in-memory XmlSerializer pass whose XML
 * text goes to eConnectMethods.GetEntity. SetSpecifedFlagsInGPObject inspects an object's
 * Specified-named properties by reflection. The helper class keeps no fields, so its methods can
 * be called in any order; RMCustomersWithApplieds pairs one customer master record with a list of
 * RMAppliedItem records.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Common.Descriptor;
using EvtaNex.Econnect.Models;
using EvtaNex.Shared;
using EvtaNex.Xml.Serialization;

namespace EvtaNex.Econnect {
    public static class EconnClassHelper {
        #region Methods
        /// <summary>
        /// Keeps only the server and database of the given string, with the database argument
        /// replacing the original when it is not null. Every other setting is dropped, including
        /// any user name and password, and SSPI is appended for Windows authentication. Example:
        /// "Server=S1;Database=A;User ID=u;Password=p" with database "B" gives "Data
        /// Source=S1;Initial Catalog=B;Persist Security Info=False;Integrated Security=SSPI".
        /// </summary>
        internal static string MakeEconnConnection(this string connStr, string database = null) {
            // Parsing throws ArgumentException if connStr is not a well-formed connection string,
            // before any output is built.
            var config = new SqlConnectionStringBuilder(connStr);
            var eConnectionBuilder = new SqlConnectionStringBuilder {
                ["Server"] = config["Server"],
                    ["Database"] = database == null ? config["Database"] : database,
                PersistSecurityInfo = false
            }.ConnectionString;
            // Integrated Security is added as text after the builder output rather than set on the
            // builder, so this line supplies the separating semicolon itself.
            var dbConnectStr = eConnectionBuilder + ";Integrated Security=SSPI";
            return dbConnectStr;

        }

        /// <summary>
        /// Private option sets; the DoNot/Do pairs encode two-way choices as enum values rather
        /// than booleans.
        /// </summary>
        private enum EntityOperation {
            List,
            MasterDocuments,
            CompleteDocument,
            Remove
        }

        private enum QueryLoadOption {
            DoNotLoadQuery,
            LoadQuery
        }

        private enum XmlReturnOption {
            DoNotReturnXml,
            ReturnXml
        }

        private enum DocumentSelection {
            AllDocuments,
            Inserts,
            Updates,
            Deletes,
            SeparateDocs,
            CombinedDocs
        }

        private enum RemoveOption {
            DoNotRemove,
            Remove
        }

        /// <summary>
        ///     Passes a gpObject and an XmlSerializer on to be written to an Xml file.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="obj">gpObject or eConnectType</param>
        /// <param name="serializer">XmlSerializer that is for the type of the object passed in</param>
        /// <returns>The serialized XmlDocument</returns>
        /// <exception cref=" System.InvalidOperationException">
        /// Can happen when trying to serialize a Nullable or Not-Nullable type.
        /// Most often you can fix this error by making sure to only set one property with a _ + Specified = True
        /// </exception>
        public static XmlDocument SerializeObject(string filename, object obj, XmlSerializer serializer) {
            try {
                // Passes the same filename, object and serializer to the shared serializer and
                // returns its XmlDocument. The bare throw in the catch rethrows with the original
                // stack trace, so exceptions such as the InvalidOperationException described above
                // reach the caller unchanged.
                var xml = EvtaNex.Xml.Serialization.Common.SerializeObject(filename, obj, serializer);
                return xml;
            } catch (Exception) {
                throw;
            }
        }




        /// <summary>
        ///     This can be an extension method to help set the proper "____, Specified = true" whens gpObejct is Nullable
        ///     and the eConnectType has "____, Specified = false"
        /// </summary>
        /// <param name="gpObj">An eConnect Type that has had its items/lines added</param>
        /// <returns></returns>
        internal static string SetSpecifedFlagsInGPObject(object gpObj) {
            try {
                var sbProp = string.Empty;
                // Visits only properties whose names contain "Specified", sorted by name, so the
                // generated lines come out in alphabetical order of the flag names.
                foreach (var item in from p in gpObj.GetType().GetProperties()
                                     where p.Name.Contains("Specified")
                                     orderby p.Name
                                     select p) {
                    // The paired value property is found by removing TextTables.ResultText24 from
                    // the flag's name. If no property has the resulting name, GetProperty returns
                    // null and the GetValue call throws, which the catch rethrows. Only flags
                    // whose paired value is non-null produce output.
                    if (gpObj.GetType().GetProperty(item.Name.Replace(TextTables.ResultText24, "")).GetValue(gpObj, null) !=
                        null) {
                        // Appends one line of C# assignment text per qualifying flag. For a flag
                        // QtySpecified this gives "itemRecord.QtySpecified = (itemRecord.Qty !=
                        // null ? true :false);" plus a newline. The text is returned to the caller
                        // and is not executed here.
                        sbProp +=
                            string.Format("itemRecord.{0} = (itemRecord.{1} != null ? true :false);{2}",
                                item.Name, item.Name.Replace("Specified", ""), Environment.NewLine);
                        // The object itself changes only when the flag's type full name equals
                        // Messages.PropertyTypeString; the flag is then set to true, so the method
                        // can both mutate gpObj and return text.
                        if (item.PropertyType.FullName == Messages.PropertyTypeString) {
                            item.SetValue(gpObj, true, null);
                        }
                    }
                }
                // Returns an empty string when no flag has a non-null paired value.
                return sbProp;
            } catch (Exception) {
                throw;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///     This just returns a string from an eConnect Loader for the document/file end with .xml
        /// </summary>
        /// <returns>A string that is the result of either the proper xfh file being used or an error message from eConnect</returns>
        private static string GetEntity(eConnectType eConType, string fileType) {
            try {
                using (var machine = new eConnectMethods()) {
                    using (var memStream = new MemoryStream()) {
                        // The serializer is built for the runtime type of eConType, so a derived
                        // instance is written with its own members.
                        var eConXml = new XmlSerializer(eConType.GetType());
                        eConXml.Serialize(memStream, eConType);
                        // Rewinds the stream after writing. Without this the reader would start at
                        // the end, and Load would find no root element and throw.
                        memStream.Position = 0;
                        var xtr = new XmlTextReader(memStream);
                        var xdoc = new XmlDocument();
                        xdoc.Load(xtr);
                        // eConnect receives fileType and the document's outer XML text, and its
                        // reply string is returned unchanged. Serialization or eConnect exceptions
                        // propagate through the rethrow below.
                        var result = machine.GetEntity(fileType, xdoc.OuterXml);
                        memStream.Dispose();
                        return result;
                    }
                }
            } catch (Exception) {
                throw;
            }
        }

        #endregion

        #region Nested type: DocTypes

        /// <summary>
        ///     The names of the eConnect document types.
        /// </summary>
        internal static class DocTypes {
            /// <summary>
            /// Each value is spelled exactly like its identifier, so a constant can stand wherever
            /// the raw document type name would otherwise be written.
            /// </summary>
            public const string Cash_Receipt = "Cash_Receipt";
            public const string Vendor_Balance = "Vendor_Balance";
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
            public const string VendorItem = "VendorItem";
        }

        #endregion

       
    }
}

namespace EvtaNex.Econnect.Models {
    /// <summary>
    /// Carries one customer master record together with the receivables documents applied for it.
    /// </summary>
    [Serializable]
    public class RMCustomersWithApplieds {
        #region Fields

        private RMCustomerMasterType _rMCustomerMasterType;
        private List<RMAppliedItem> _RMAppliedItems;
	#endregion

        #region Properties

        public RMCustomerMasterType RMCustomerMasterType {
            get => _rMCustomerMasterType;
            set => _rMCustomerMasterType = value;
        }

        public List<RMAppliedItem> AppliedItems {
            get => _RMAppliedItems;
            set => _RMAppliedItems = value;
        }

	#endregion

        #region Constructors

        /// <summary>
        /// Starts AppliedItems as an empty list so callers can add items without a null check. The
        /// setter still accepts null or a list shared with other code.
        /// </summary>
        public RMCustomersWithApplieds() => AppliedItems = new List<RMAppliedItem>();


        #endregion

        #region Methods

        /// <summary>
        /// Delegates to the shared PropertiesToString helper, passing this instance.
        /// </summary>
        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);

        #endregion
    }

    /// <summary>
    /// Describes applying one receivables document (the AppFrom fields) against another (the AppTo
    /// fields) for a customer, with the applied amount and currency.
    /// </summary>
    public class RMAppliedItem {
        #region Fields

        /// <summary>
        /// No constructor initializes these fields, so unset dates hold DateTime.MinValue, unset
        /// amounts and document types hold zero, and unset strings hold null.
        /// </summary>
        private DateTime _applyDate;
        private string _AppFromDocNumber;
        private short _AppFromDocType;
        private string _AppToDocNumber;
        private short _AppToDocType;
        private decimal _AppFromDocAmount;
        private decimal _AppToDocAmount;
        private DateTime _AppToDueDate;
        private DateTime _AppFromDueDate;
        private decimal _AppliedAmount;
        private string _currencyID;
        private int _currencyIndex;
        private string _CustomerID;

        #endregion

        #region Properties

        public DateTime ApplyDate {
            get => _applyDate;
            set => _applyDate = value;
        }

        public string AppFromDocNumber {
            get => _AppFromDocNumber;
            set => _AppFromDocNumber = value;
        }

        public short AppFromDocType {
            get => _AppFromDocType;
            set => _AppFromDocType = value;
        }

        public string AppToDocNumber {
            get => _AppToDocNumber;
            set => _AppToDocNumber = value;
        }

        public short AppToDocType {
            get => _AppToDocType;
            set => _AppToDocType = value;
        }

        /// <summary>
        /// The Description attributes mark the four from/to amount and due-date properties as not
        /// required. The values are still stored and read like any other property.
        /// </summary>
        [System.ComponentModel.Description("Not Required.  The Custom Econnect proc takces care of this")]
        public decimal AppFromDocAmount {
            get => _AppFromDocAmount;
            set => _AppFromDocAmount = value;
        }

        [System.ComponentModel.Description("Not Required.  The Custom Econnect proc takces care of this")]
        public decimal AppToDocAmount {
            get => _AppToDocAmount;
            set => _AppToDocAmount = value;
        }

        [System.ComponentModel.Description("Not Required.  The Custom Econnect proc takces care of this")]
        public DateTime AppToDueDate {
            get => _AppToDueDate;
            set => _AppToDueDate = value;
        }

        [System.ComponentModel.Description("Not Required.  The Custom Econnect proc takces care of this")]
        public DateTime AppFromDueDate {
            get => _AppFromDueDate;
            set => _AppFromDueDate = value;
        }

        /// <summary>
        /// Held separately from the from/to document amounts; nothing in this class checks it
        /// against either of them.
        /// </summary>
        public decimal AppliedAmount {
            get => _AppliedAmount;
            set => _AppliedAmount = value;
        }

        public string CurrencyID {
            get => _currencyID;
            set => _currencyID = value;
        }

        public int CurrencyIndex {
            get => _currencyIndex;
            set => _currencyIndex = value;
        }

        public string CustomerID {
            get => _CustomerID;
            set => _CustomerID = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Uses the same shared PropertiesToString helper as RMCustomersWithApplieds, so both
        /// models format their text through one routine.
        /// </summary>
        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);

        #endregion
    }
}
