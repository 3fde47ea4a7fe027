/*
 * Describes one row of the GP-data table and turns that description into an empty DataTable:
 * LoadFieldNames reflects over the public properties, adds a column of the same name and type for
 * each, and attaches the table to the given DataSet under the name held in Messages.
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
    public class GPDataDataTable
    {
        public int Reconum { get; set; }

        public int CMRecnum { get; set; }
        public int Seqnumber { get; set; }

        public Int16 TrxType { get; set; }

        public string Docnumbr { get; set; }
        public DateTime TrxDate { get; set; }
        public decimal DepAmt { get; set; }
        public decimal TrxAmnt { get; set; }
        public string Dscriptn { get; set; }

        public int LinkID { get; set; }
        public string AccountNumber { get; set; }
        public bool Reconciled { get; set; }

        public decimal OverShortAmount { get; set; }

        public static void LoadFieldNames(DataSet dataSet)
        {
            System.Data.DataTable gPDataDataTable;
            gPDataDataTable = new System.Data.DataTable(Messages.DataSetTableGPData);

            foreach (PropertyInfo li in typeof(GPDataDataTable).GetProperties())
            {
                gPDataDataTable.Columns.Add(li.Name, li.PropertyType);
            }

            // DataSet.Tables.Add throws DuplicateNameException if a table of this name is already
            // present, so this must run only once per DataSet.
            dataSet.Tables.Add(gPDataDataTable);
        }
    }
}
