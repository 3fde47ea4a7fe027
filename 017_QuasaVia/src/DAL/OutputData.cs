using System;
using System.Data;

namespace QuasaVia.DAL
{
    /// <summary>
    /// The records of the quarterly file: one "A" contact record, one "E" employer record and one
    /// "S" record per employee. Column names are the Descriptor.Messages names.
    /// </summary>
    public class OutputData : DataSet
    {
        public RecordTable aRecord { get; } = new RecordTable("aRecord", "RecordIdentifier", "RecordType", "ContactName", "ContactEmail", "ContactPhoneNumber", "ContactPhoneExtension", "Filler1");

        public RecordTable eRecord { get; } = new RecordTable("eRecord", "RecordIdentifier", "EmployerAccount", "FIN", "Filler", "FilingPeriod", "Employees1stMonth", "Employees2ndMonth", "Employees3rdMonth", "GrossWages:", "EmployeeWithholding:", "TaxableWages:", "EmployerContributions:");

        public RecordTable sRecord { get; } = new RecordTable("sRecord", "RecordIdentifier", "EmployerAccount", "SSN", "LastName", "FirstName", "MiddleName", "GrossWages:", "TaxableWages:", "WeeksWorked#", "Filler1", "Filler2");

        public OutputData()
        {
            DataSetName = "OutputData";
            Tables.Add(aRecord);
            Tables.Add(eRecord);
            Tables.Add(sRecord);
        }

        /// <summary>
        /// A record table whose rows can be queried with LINQ. A column name ending in ':' is a
        /// decimal amount, in '#' a whole number; the others are text.
        /// </summary>
        public class RecordTable : TypedTableBase<DataRow>
        {
            public RecordTable(string name, params string[] columns) : base()
            {
                TableName = name;
                foreach (string c in columns)
                {
                    if (c.EndsWith(":")) Columns.Add(c.TrimEnd(':'), typeof(decimal));
                    else if (c.EndsWith("#")) Columns.Add(c.TrimEnd('#'), typeof(int));
                    else Columns.Add(c, typeof(string));
                }
            }
        }
    }
}
