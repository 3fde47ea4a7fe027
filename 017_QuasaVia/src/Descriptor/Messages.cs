/*
 * Gives the columns of DAL.OutputData names to index rows by, plus the Master_Type value that
 * selects company address rows. Each record name here equals a column as OutputData creates it,
 * after the type suffix is stripped.
 */
namespace QuasaVia.Descriptor
{
    /// <summary>
    /// Column names of the output records (DAL.OutputData) and fixed values the queries use.
    /// </summary>
    public static class Messages
    {
        #region Record columns
        public const string RecordIdentifier = "RecordIdentifier";
        public const string RecordType = "RecordType";
        public const string ContactName = "ContactName";
        public const string ContactEmail = "ContactEmail";
        public const string ContactPhoneNumber = "ContactPhoneNumber";
        public const string ContactPhoneExtension = "ContactPhoneExtension";
        /// <summary>
        /// Names a column in both the E and the S record tables.
        /// </summary>
        public const string EmployerAccount = "EmployerAccount";
        public const string FIN = "FIN";
        public const string Filler = "Filler";
        public const string Filler1 = "Filler1";
        public const string FilingPeriod = "FilingPeriod";
        public const string Employees1stMonth = "Employees1stMonth";
        public const string Employees2ndMonth = "Employees2ndMonth";
        public const string Employees3rdMonth = "Employees3rdMonth";
        /// <summary>
        /// OutputData declares this column as "GrossWages:", so it holds decimals and the stored
        /// name drops the colon; lookups must use the name without it.
        /// </summary>
        public const string GrossWages = "GrossWages";
        public const string EmployeeWithholding = "EmployeeWithholding";
        public const string TaxableWages = "TaxableWages";
        public const string EmployerContributions = "EmployerContributions";
        #endregion

        /// <summary>Master_Type of a company's address rows in SY01200.</summary>
        public const string MasterTypeCompany = "CMP";
    }
}
