/*
 * Describes the reconciliation information columns: checkbook ID, statement date, account number
 * and company name. LoadFieldNames creates a DataTable with one same-named, same-typed column per
 * public property and adds it to the given DataSet.
 */
using EzBankRec.Common.Descriptor;
using System;
using System.CodeDom;
using System.Data;
using System.Dynamic;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class ReconInfoDataTable
    {
        public string CheckbookID { get; set; }
        public DateTime BankStatementDate { get; set; }

        public string AccountNumber { get; set; }

        public string CompanyName { get; set; }

        public static void LoadFieldNames(DataSet dataSet)
        {
            System.Data.DataTable reconInfoDataTable;
            // The table name comes from Messages and must differ from every other table already in
            // the DataSet, or Tables.Add throws.
            reconInfoDataTable = new System.Data.DataTable(Messages.DataSetTableReconInfo);

            foreach (PropertyInfo li in typeof(ReconInfoDataTable).GetProperties())
            {
                reconInfoDataTable.Columns.Add(li.Name, li.PropertyType);
            }

            dataSet.Tables.Add(reconInfoDataTable);

        }

    }
}
