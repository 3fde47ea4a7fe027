/*
 * Result rows carry both an integer RowID and a Guid ID.
 */
using System;

namespace EzBankRec.Common.Interfaces
{
    public interface IResults
    {
        int RowID { get; set; }
        Guid ID { get; set; }
    }
}
