/*
 * Implements IResults with an integer row ID and a Guid identifier.
 */
namespace EzBankRec.DataModel.Models
{
    using System;

    public class Results : Common.Interfaces.IResults
    {
        public int RowID { get; set; }
        public Guid ID { get; set; }
    }
}
