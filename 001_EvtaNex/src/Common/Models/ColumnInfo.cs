namespace EvtaNex.Common.Models
{
    /// <summary>
    /// Used to store information about a column, initial place holder for future uses.
    /// </summary>
    public class ColumnInfo
    {
        /// <summary>
        /// Column name
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// Native database type
        /// </summary>
        public string DatabaseType { get; set; }
        
        /// <summary>
        /// Overrides <see cref="object.ToString"/> and displays <see cref="ColumnName"/> and <see cref="DatabaseType"/>
        /// </summary>
        public override string ToString()
        {
            // The two values are separated by a CRLF pair, so the result always spans two lines. A
            // null property shows up as nothing after its label.
            return $"ColumnName {ColumnName}\r\nDatabaseType {DatabaseType}";
        }
    }
}
