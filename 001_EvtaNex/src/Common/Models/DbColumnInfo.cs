/*
 * Holds descriptive metadata for a single database column, such as its type name, size limits and
 * identity flag, and passes itself to Shared.Common.PropertiesToString for ToString.
 */
namespace EvtaNex.Common.Models
{
    public class DbColumnInfo
    {
        public string ColumnName { get; set; }
        public string DatabaseType { get; set; }
        public short MaxLength { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public bool IsIdentity { get; set; }
        public int ColumnID { get; set; }
        public int SystemTypeID { get; set; }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
