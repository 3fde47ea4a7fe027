namespace EvtaNex.AccountNumber
{
    public static partial class AccountHelper
    {
        /// <summary>
        /// {0} system database, {1} company database. Switches to the company database so that
        /// db_name() picks its row of the company master; columns in the order of
        /// AccountFormatResults, one row per segment.
        /// </summary>
        private const string accountFormatSql = "use {1}; select c.CMPANYID, a.ACSEGSEP, s.SGMTNUMB, s.SGMTNAME, s.LOFSGMNT from {0}..SY01500 c cross join {0}..SY00300 a cross join SY00302 s where c.INTERID = db_name() order by s.SGMTNUMB";

        /// <summary>
        /// Runs on the system database; column 1 is the segment separator. The account format
        /// setup is one for all companies, so every row carries the same separator and the company
        /// database passed to String.Format is not needed.
        /// </summary>
        private const string getSystemAccountSql = "select c.CMPANYID, a.ACSEGSEP from SY01500 c cross join SY00300 a order by c.CMPANYID";

        /// <summary>
        /// Runs on the company database; column 2 is the segment length, rows in segment order.
        /// </summary>
        private const string getAccountFormatSql = "select SGMTNUMB, SGMTNAME, LOFSGMNT from SY00302 order by SGMTNUMB";

        /// <summary>
        /// Log line written with the finished mask.
        /// </summary>
        private const string accountFollowingSql = "Account Format: {0} ";
    }
}
