/*
 * Defines the row shape of the bank-data table and builds a matching empty System.Data.DataTable
 * from it by reflection, one column per public property with that property's name and type, and
 * then adds it to the caller's DataSet.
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
    public class BankDataDataTable
    {
        public int Reconum { get; set; }

        public int Seqnumber { get; set; }
        public string TrxTypeString { get; set; }
        public string Docnumbr { get; set; }
        public DateTime TrxDate { get; set; }
        public decimal DepAmt { get; set; }
        public decimal TrxAmnt { get; set; }
        public string DSCRIPTN { get; set; }
        public int LinkID { get; set; }
        public bool Reconciled { get; set; }

        public static void LoadFieldNames(DataSet dataSet)
        {
            System.Data.DataTable bankDataDataTable;
            bankDataDataTable = new System.Data.DataTable(Messages.DataSetTableBankData);

            // Column order follows the order GetProperties returns, which .NET does not guarantee,
            // so other code should look these columns up by name.
            foreach (PropertyInfo li in typeof(BankDataDataTable).GetProperties())
            {
                bankDataDataTable.Columns.Add(li.Name, li.PropertyType);
            }

            dataSet.Tables.Add(bankDataDataTable);
        }
    }
}
