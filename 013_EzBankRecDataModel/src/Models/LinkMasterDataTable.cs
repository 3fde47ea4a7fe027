/*
 * Describes a link-master row holding a bank link ID, a GP link ID, a sort key, a link ID and a
 * checkbook ID. LoadFieldNames turns the public properties into same-named, same-typed columns of
 * a new DataTable and adds that table to the given DataSet.
 */
using EzBankRec.Common.Descriptor;
using System.CodeDom;
using System.Data;
using System.Dynamic;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class LinkMasterDataTable
    {
        public int Seqnumber { get; set; }

        public int BankLinkID { get; set; }
        public int GPLinkID { get; set; }
        public string SortKey { get; set; }

        public int LinkID { get; set; }
        public string CheckbookID { get; set; }

        public static void LoadFieldNames(DataSet dataSet)
        {
            System.Data.DataTable linkMasterDataTable;
            linkMasterDataTable = new System.Data.DataTable(Messages.DataSetTableLinkMaster);

            foreach (PropertyInfo li in typeof(LinkMasterDataTable).GetProperties())
            {
                linkMasterDataTable.Columns.Add(li.Name, li.PropertyType);
            }

            dataSet.Tables.Add(linkMasterDataTable);
        }
    }
}
