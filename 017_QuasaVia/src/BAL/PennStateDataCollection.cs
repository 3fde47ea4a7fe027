/*
 * Builds the three record tables of a quarterly wage report for the state in SutaState from
 * payroll check tables, and keeps them in OutputDS. Init loads the company master and internet
 * address rows. GetEmployeeData writes one S row per employee paid in the period, GetEmployerData
 * writes one E row that totals those S rows, and GetEmployerHeader writes one A contact row. The
 * methods share state through properties: GetEmployeeData sets BegYearDate and fills sRecord, and
 * GetEmployerData reads both, so the order Init, GetEmployeeData, GetEmployerData matters. Every
 * query joins UPR30100 check headers to UPR30300 lines on employee, payrun number and check
 * number, and skips voided checks.
 */
namespace QuasaVia.BAL
{
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;
    using QuasaVia.DAL;
    using System.Text.RegularExpressions;

    using EvtaNex;
    using EvtaNex.Logging;
    using EvtaNex.Shared;
    using EvtaNex.Sql;


    /// <summary>
    /// Report parameters are plain settable properties, so callers must set ConnClass, SutaState,
    /// StartDate and EndDate before calling Init or any Get method, because every query filters on
    /// them.
    /// </summary>
    class PennStateDataCollection
    {
        /// <summary>
        /// Filled by Init and null until then; GetEmployerData reads TAXREGTN from it and
        /// GetEmployerHeader reads phone and contact.
        /// </summary>
        public QuasaVia.DAL.SY01500 _companyMaster;

        /// <summary>
        /// Filled by Init using the company's LOCATNID; GetEmployerHeader takes the contact email
        /// from it.
        /// </summary>
        public QuasaVia.DAL.SY01200 _iNetAddressMaster;

        /// <summary>
        /// Init builds a SqlConnection from this directly, while the data methods clone it so the
        /// shared instance is left as it is.
        /// </summary>
        public Connection ConnClass
        {
            get;
            set;
        }

        /// <summary>
        /// Together with EndDate this is the inclusive check-date range of the report; StartDate's
        /// quarter drives the prior-wage logic in GetEmployeeData and its month starts the three
        /// monthly counts.
        /// </summary>
        public DateTime StartDate
        {
            get;
            set;
        }

        /// <summary>
        /// Inclusive upper bound on check dates; GetEmployerData takes the filing quarter from this
        /// date.
        /// </summary>
        public DateTime EndDate
        {
            get;
            set;
        }

        /// <summary>
        /// Set to January 1 of StartDate's year by GetEmployeeData; prior-quarter wages are summed
        /// from here, and GetEmployerData prints its year.
        /// </summary>
        public DateTime BegYearDate
        {
            get;
            set;
        }

        public DateTime EndYearDate
        {
            get;
            set;
        }

        /// <summary>
        /// When true, GetEmployeeData uses WeeksWorkedOverride for every employee instead of
        /// summing WKSWRKD from check lines.
        /// </summary>
        public Boolean OverrideWeeksWorked
        {
            get;
            set;
        }

        public Int16 WeeksWorkedOverride
        {
            get;
            set;
        }

        /// <summary>
        /// Per-employee cap used for taxable wages; both Get methods reload it from the UPR40100
        /// row for SutaState.
        /// </summary>
        public decimal SutaLimit
        {
            get;
            set;
        }

        public String EmployerAccount
        {

            get;
            set;

        }

        /// <summary>
        /// Set after the first out-of-range weeks warning so that later employees in the same
        /// instance raise no further dialog; nothing here clears it.
        /// </summary>
        public bool WarningMsgSent
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the aRecord, eRecord and sRecord tables that the Get methods fill; each method
        /// clears its own table before adding rows.
        /// </summary>
        public DAL.OutputData OutputDS
        {
            get;
            set;
        }

        public String SutaState
        {
            get;
            set;

        }

        /// <summary>
        /// Selects record type "A" in the header row when true and "O" when false.
        /// </summary>
        public Boolean AmmendedReport
        {
            get;
            set;

        }

        /// <summary>
        /// Multiplier applied to total gross wages for the employer row's withholding figure.
        /// </summary>
        public decimal EmployeeWithholdingRate
        {
            get;
            set;
        }

        /// <summary>
        /// A new instance has no OutputDS yet, so this check always creates a fresh OutputData for
        /// it.
        /// </summary>
        public PennStateDataCollection()
        {
            if (OutputDS == null)
            {
                OutputDS = new DAL.OutputData();
            }


        }

        /// <summary>
        /// Must run before GetEmployerData and GetEmployerHeader, which dereference the two master
        /// rows it loads; errors are logged and rethrown with their original stack.
        /// </summary>
        public void Init()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The connection is switched to ConnClass.Database before the lookups so both
                // controllers read the company database.
                using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(ConnClass, true, false))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(ConnClass.Database);

                    _companyMaster = GetCompanyInfo(sqlConn);
                    // The address lookup depends on the company row's LOCATNID, so it has to
                    // follow GetCompanyInfo; a null company row would make this line throw.
                    _iNetAddressMaster = GetInetAddressInfo(sqlConn, ConnClass.Database, _companyMaster.LOCATNID);


                }
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }


        /// <summary>
        /// Writes the single E row: employer account and tax number, filing period, three monthly
        /// employee counts, and wage totals summed from sRecord, so GetEmployeeData must have
        /// filled sRecord for the same period first.
        /// </summary>
        public void GetEmployerData()
        {


            try
            {
                // Clearing first means repeated calls leave exactly one E row.
                OutputDS.eRecord.Rows.Clear();

                // The clone is opened with Init and attached to a new data context; disposing it
                // at the end of the using block leaves ConnClass itself open or closed as before.
                using (Connection conn = (Connection)ConnClass.Clone())
                {
                    conn.Init();
                    CompanyDataDataContext db = new CompanyDataDataContext();
                    conn.dbConnect(db);

                    // One setup row per state is expected; SingleOrDefault throws if two rows
                    // share SutaState and returns null if none matches.
                    UPR40100 upr40100 = db.UPR40100s.Where(e => e.FUTASUTA == this.SutaState).SingleOrDefault();

                    if (upr40100.ESTIDNBR.Trim() != null || upr40100.ESTIDNBR.Trim() != String.Empty)
                    {
                        // Only digits are kept, so an ID such as "12-345.6" becomes "123456".
                        EmployerAccount = Regex.Replace(upr40100.ESTIDNBR.Trim(), "[^\\d]", "");
                    }
                    else
                    {
                        EmployerAccount = "";
                    }

                    SutaLimit = upr40100.FUSUWLMT;

                    // The filing quarter comes from EndDate, while the monthly windows below come
                    // from StartDate.
                    Int32 quarter = MiscRoutines.GetQuarter(EndDate);

                    // The three month-end dates are StartDate's month and the two that follow; a
                    // StartDate in April gives April 30, May 31 and June 30.
                    DateTime month1EndDate = new DateTime(this.StartDate.Year, this.StartDate.Month, DateTime.DaysInMonth(this.StartDate.Year, this.StartDate.Month));
                    DateTime month2EndDate = new DateTime(this.StartDate.Year, this.StartDate.Month + 1, DateTime.DaysInMonth(this.StartDate.Year, this.StartDate.Month + 1));
                    DateTime month3EndDate = new DateTime(this.StartDate.Year, this.StartDate.Month + 2, DateTime.DaysInMonth(this.StartDate.Year, this.StartDate.Month + 2));

                    // For each month the transaction window runs from day 1 through day 12 and the
                    // check window covers the whole month; for the first month the start is
                    // StartDate itself, not day 1.
                    Decimal countMonth1 = this.CalculateEmployeeWeeksWorked(this.StartDate, new DateTime(this.StartDate.Year, this.StartDate.Month, 12), this.StartDate, month1EndDate, db);
                    Decimal countMonth2 = this.CalculateEmployeeWeeksWorked(new DateTime(this.StartDate.Year, this.StartDate.Month + 1, 1), new DateTime(this.StartDate.Year, this.StartDate.Month + 1, 12), new DateTime(this.StartDate.Year, this.StartDate.Month + 1, 1), month2EndDate, db);
                    Decimal countMonth3 = this.CalculateEmployeeWeeksWorked(new DateTime(this.StartDate.Year, this.StartDate.Month + 2, 1), new DateTime(this.StartDate.Year, this.StartDate.Month + 2, 12), new DateTime(this.StartDate.Year, this.StartDate.Month + 2, 1), month3EndDate, db);

                    decimal totalGrossWages = 0.0m;
                    decimal totalTaxableWages = 0.0m;

                    // compute grossWages
                    var list1 = (from c in db.UPR30100s
                                 join t in db.UPR30300s
                                 on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                                 where c.CHEKDATE >= this.StartDate && c.CHEKDATE <= this.EndDate && t.PYRLRTYP == 1 && t.SUTASTAT == this.SutaState
                                 && c.VOIDED == 0
                                 select t.UPRTRXAM);

                    if (list1.Count() != 0)
                    {
                        // The query above only decides whether any wage lines exist; the totals
                        // are the sums of the GrossWages and TaxableWages columns already in
                        // sRecord.
                        totalGrossWages = OutputDS.sRecord.Select(d => d.Field<decimal>("GrossWages")).Sum();
                        totalTaxableWages = OutputDS.sRecord.Select(d => d.Field<decimal>("TaxableWages")).Sum();
                    }
                    else
                    {
                        totalGrossWages = 0;
                        totalTaxableWages = 0;
                    }


                    DataRow row;
                    row = OutputDS.eRecord.NewRow();
                    row[Descriptor.Messages.RecordIdentifier] = "E";
                    row[Descriptor.Messages.EmployerAccount] = EmployerAccount;
                    // The federal number is the company TAXREGTN with hyphens removed.
                    row[Descriptor.Messages.FIN] = _companyMaster.TAXREGTN.Trim().Replace("-", "");



                    row[Descriptor.Messages.Filler] = "";
                    // The period is the quarter digit followed by the year of BegYearDate, so
                    // quarter 3 gives "3" followed by the four-digit year.
                    row[Descriptor.Messages.FilingPeriod] = quarter.ToString() + BegYearDate.Year.ToString().PadLeft(1, ' ');

                    // The "###0" format prints a whole number without separators, zero prints as
                    // "0", and the result is padded on the right to 15 characters.
                    row[Descriptor.Messages.Employees1stMonth] = countMonth1.ToString("###0").PadRight(15, ' ');
                    row[Descriptor.Messages.Employees2ndMonth] = countMonth2.ToString("###0").PadRight(15, ' ');
                    row[Descriptor.Messages.Employees3rdMonth] = countMonth3.ToString("###0").PadRight(15, ' ');
                    row[Descriptor.Messages.GrossWages] = totalGrossWages;
                    // With gross wages of 10000 and a rate of 0.0007 this gives 7.00.
                    row[Descriptor.Messages.EmployeeWithholding] = totalGrossWages * EmployeeWithholdingRate;
                    row[Descriptor.Messages.TaxableWages] = totalTaxableWages;
                    // The stored rate is scaled down by 10,000,000 before multiplying; a stored
                    // 350000 becomes 0.035, so 10000 of taxable wages gives 350.
                    row[Descriptor.Messages.EmployerContributions] = (totalTaxableWages * (((decimal)upr40100.FUSUTXRT) / 10000000m));



                    OutputDS.eRecord.Rows.Add(row);
                    // AcceptChanges marks the new row unchanged so the table carries no pending
                    // edits.
                    OutputDS.eRecord.AcceptChanges();
                    int rows = OutputDS.eRecord.Rows.Count;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Writes one S row per distinct employee with non-voided type 1 lines for SutaState and
        /// check dates in the period, holding name, SSN, gross and taxable wages and weeks worked.
        /// </summary>
        public void GetEmployeeData()
        {
            try
            {

                // Clearing first makes a repeated call rebuild sRecord instead of appending
                // duplicates.
                OutputDS.sRecord.Rows.Clear();



                using (Connection conn = (Connection)ConnClass.Clone())
                {

                    CompanyDataDataContext db = new CompanyDataDataContext();
                    conn.dbConnect(db);

                    UPR40100 upr40100 = db.UPR40100s.Where(e => e.FUTASUTA == this.SutaState).SingleOrDefault();

                    if (upr40100.ESTIDNBR.Trim() != null || upr40100.ESTIDNBR.Trim() != String.Empty)
                    {
                        EmployerAccount = Regex.Replace(upr40100.ESTIDNBR.Trim(), "[^\\d]", "");
                    }
                    else
                    {
                        EmployerAccount = "";
                    }

                    SutaLimit = upr40100.FUSUWLMT;

                    // These year bounds are set here and reused later by GetEmployerData for its
                    // filing period.
                    BegYearDate = new DateTime(StartDate.Year, 1, 1);
                    EndYearDate = new DateTime(StartDate.Year, 12, 31);

                    DataRow row;

                    // Distinct() gives each employee a single row, however many checks they had in
                    // the period.
                    var list1 = (from c in db.UPR30100s
                                 join t in db.UPR30300s
                                 on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                                 where c.CHEKDATE >= StartDate && c.CHEKDATE <= EndDate &&
                                 c.VOIDED == 0 && t.PYRLRTYP == 1 && t.SUTASTAT == this.SutaState
                                 select c.EMPLOYID).Distinct();






                    foreach (var employee in list1)
                    {

                        row = OutputDS.sRecord.NewRow();
                        // finalQuarter is the quarter before StartDate's, floored at 1: quarter 1
                        // or 2 gives 1, quarter 3 gives 2, quarter 4 gives 3.
                        Int32 qtrNum = MiscRoutines.GetQuarter(StartDate);
                        int finalQuarter = 0;
                        if ((qtrNum - 1) <= 1)
                        {
                            finalQuarter = 1;
                        }
                        else
                        {
                            finalQuarter = qtrNum - 1;
                        }
                        UPR00100 emp001 = db.UPR00100s.Where(e => e.EMPLOYID == employee).SingleOrDefault();
                        decimal prevQuarterGrossWages = 0m;
                        // Only quarter 1 yields finalQuarter equal to qtrNum; there the prior
                        // wages stay zero because nothing earlier in the year counts.
                        if (!(finalQuarter == qtrNum))
                        {
                            // Prior wages run from January 1 to the end of the range that
                            // CalculateDateRanges returns for finalQuarter, and include qualifying
                            // benefit lines.
                            prevQuarterGrossWages = CalculateEmployeeWages(BegYearDate, MiscRoutines.CalculateDateRanges(false, MiscRoutines.ConvertToQuarter((Int16)finalQuarter), BegYearDate.Year), employee, db);
                        }
                        else
                        {
                            prevQuarterGrossWages = 0m;
                        }

                        // Capping prior wages at the limit keeps SutaLimit minus prior wages from
                        // going below zero.
                        prevQuarterGrossWages = Math.Min(SutaLimit, prevQuarterGrossWages);
                        decimal totalWages = 0m;
                        decimal totalTaxableWages = 0m;




                        totalWages = CalculateEmployeeWages(StartDate, EndDate, employee, db);



                        // Taxable wages fill whatever room remains under the limit: with a limit
                        // of 10000, prior wages of 8000 and period wages of 5000, taxable wages
                        // are 2000.
                        totalTaxableWages = Math.Min(SutaLimit - prevQuarterGrossWages, totalWages);

                        int weeksWorked = 0;


                        // WKSWRKD holds weeks times 100, so the summed lines are divided by 100
                        // below.
                        if (!OverrideWeeksWorked)
                        {
                            var list2 = (from c in db.UPR30100s
                                         join t in db.UPR30300s
                                         on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                                         where c.CHEKDATE >= StartDate && c.CHEKDATE <= EndDate &&
                                         t.PYRLRTYP == 1 && t.SUTASTAT == this.SutaState && c.EMPLOYID == employee
                                         && c.VOIDED == 0
                                         select t.WKSWRKD);


                            if (list2.Count() != 0)
                            {
                                weeksWorked = list2.Sum();
                                // Rounding goes away from zero, so a summed 1250 becomes 12.5 and
                                // then 13, while 1249 becomes 12.
                                weeksWorked = (int)Math.Round(weeksWorked / 100.00m, 0, MidpointRounding.AwayFromZero);

                            }
                            else
                            {
                                weeksWorked = 0;
                            }
                        }
                        else
                        {
                            weeksWorked = WeeksWorkedOverride;
                        }

                        // Employees with under 100 in period wages report zero weeks, and this
                        // applies to the override value as well.
                        if (totalWages < 100)
                        {
                            weeksWorked = 0;
                        }

                        // Out-of-range values raise one modal warning for the whole run, but the
                        // row is still written.
                        if (weeksWorked < 0 || weeksWorked > 14)
                        {
                            if (!WarningMsgSent)
                            {
                                System.Windows.Forms.MessageBox.Show(String.Format("Employees cannot have more than 14 weeks worked in a period.  At least one employee violated this rule; "), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                WarningMsgSent = true;
                            }
                        }

                        row["RecordIdentifier"] = "S";
                        row["EmployerAccount"] = EmployerAccount;
                        // Only SSN digits are kept, padded on the right to 9; the name fields are
                        // trimmed and padded to 25, 15 and 15.
                        row["SSN"] = Regex.Replace(emp001.SOCSCNUM.Trim(), "[^\\d]", "").PadRight(9, ' ');
                        row["LastName"] = emp001.LASTNAME.Trim().PadRight(25, ' ');
                        row["FirstName"] = emp001.FRSTNAME.Trim().PadRight(15, ' ');
                        row["MiddleName"] = emp001.MIDLNAME.Trim().PadRight(15, ' ');
                        row["GrossWages"] = totalWages;
                        row["TaxableWages"] = totalTaxableWages;
                        // Values above 14 are written as 14; negative values pass through
                        // unchanged.
                        row["WeeksWorked"] = Math.Min(weeksWorked, 14);
                        row["Filler1"] = "";
                        row["Filler2"] = "";


                        OutputDS.sRecord.Rows.Add(row);
                        OutputDS.sRecord.AcceptChanges();
                        int rows = OutputDS.sRecord.Rows.Count;
                    }


                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Writes the single A header row from the rows loaded by Init, so Init must run first.
        /// </summary>
        public void GetEmployerHeader()
        {

            try
            {
                using (SqlConnection sqlConn = SqlHelper.CreateSqlConnection(ConnClass, true, false))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(ConnClass.Database);
                    // The first 10 characters of the trimmed PHONE1, or all of it when shorter,
                    // form the phone number.
                    string s = EvtaNex.Shared.Common.SubString(_companyMaster.PHONE1.Trim(), 0, Math.Min(10, _companyMaster.PHONE1.Trim().Length));
                    // What remains after removing those characters becomes the extension, so a
                    // 14-character value gives 10 characters of number and 4 of extension.
                    string s1 = this._companyMaster.PHONE1.Replace(s, string.Empty).Trim();
                    OutputDS.aRecord.Rows.Clear();
                    DataRow row = OutputDS.aRecord.NewRow();
                    row[Descriptor.Messages.RecordIdentifier] = "A";
                    row[Descriptor.Messages.RecordType] = AmmendedReport ? "A" : "O";
                    row[Descriptor.Messages.ContactName] = _companyMaster.ADRCNTCT.Trim(); ;
                    row[Descriptor.Messages.ContactEmail] = _iNetAddressMaster.EmailToAddress.Trim(); ;
                    row[Descriptor.Messages.ContactPhoneNumber] = s;
                    row[Descriptor.Messages.ContactPhoneExtension] = s1;
                    OutputDS.aRecord.Rows.Add(row);
                    OutputDS.aRecord.AcceptChanges();
                    int rows = OutputDS.aRecord.Rows.Count;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Passes each row the controller yields to the lambda, so the last one wins; if none is
        /// yielded the result is null.
        /// </summary>
        private QuasaVia.DAL.SY01500 GetCompanyInfo(SqlConnection sqlConn)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                SY01500 companyMaster = null;
                // The lambda overwrites companyMaster on every call and keeps no earlier row.
                Common.ForEach(Common.IsEmpty(DAL.Controllers.CompanyMaster.Get(ConnClass, sqlConn, ConnClass.Database)), (SY01500 r) => { companyMaster = r; });
                return companyMaster;

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// interID receives the database name and addressCode the company's LOCATNID, and Get takes
        /// them in the order addressCode, interID.
        /// </summary>
        private QuasaVia.DAL.SY01200 GetInetAddressInfo(SqlConnection sqlConn, String interID, String addressCode)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                SY01200 inetMaster = null;
                // As in GetCompanyInfo, the last yielded row is kept and null is returned when
                // there is none.
                Common.ForEach(Common.IsEmpty(DAL.Controllers.InetAddressMaster.Get(ConnClass, sqlConn, addressCode, interID)), (SY01200 r) => { inetMaster = r; });
                return inetMaster;

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }


        /// <summary>
        /// Returns an employee's type 1 line amounts for SutaState on non-voided checks dated
        /// within the inclusive range, plus the benefit amounts that CalculateEmployeeBenefitWages
        /// counts as taxable in that state.
        /// </summary>
        internal decimal CalculateEmployeeWages(DateTime startDate, DateTime endDate, string employeeID, CompanyDataDataContext db)
        {
            try
            {
                decimal wages = 0.0m;


                var list = (from c in db.UPR30100s
                            join t in db.UPR30300s
                            on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                            where c.CHEKDATE >= startDate && c.CHEKDATE <= endDate && t.PYRLRTYP == 1 
                            && t.SUTASTAT == this.SutaState && c.EMPLOYID == employeeID
                            && c.VOIDED == 0
                            select t.UPRTRXAM);

                // The Count guard means Sum runs only when at least one line matched; otherwise
                // wages start at zero.
                if (list.Count() != 0)
                {
                    wages = (decimal)list.Sum();
                }
                else
                {
                    wages = 0;
                }


                wages = wages + CalculateEmployeeBenefitWages(startDate, endDate, employeeID, db);
                return wages;

            }
            catch (Exception e)
            {
                throw e;
            }
        }



        /// <summary>
        /// Sums type 3 benefit lines of the employee in the date range, counting a line only when
        /// the benefit is marked subject to SutaState and its check also holds qualifying type 1
        /// pay in SutaState.
        /// </summary>
        internal decimal CalculateEmployeeBenefitWages(DateTime startDate, DateTime endDate, string employee, CompanyDataDataContext db)
        {


            decimal result = 0.0m;
            try
            {


                // This query has no state filter, so benefit lines of any state are candidates;
                // the state test is applied per line below.
                var list = (from c in db.UPR30100s
                            join t in db.UPR30300s
                            on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                            where c.CHEKDATE >= startDate && c.CHEKDATE <= endDate 
                            && t.PYRLRTYP == 3 && c.EMPLOYID == employee && c.VOIDED == 0
                            select t.UPRTRXAM);

              

                if (list.Count() != 0)
                {
                    var benefitLines = (from c in db.UPR30100s
                                        join t in db.UPR30300s
                                        on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                                        where c.CHEKDATE >= startDate && c.CHEKDATE <= endDate
                                        && t.PYRLRTYP == 3 && c.EMPLOYID == employee && c.VOIDED == 0
                                        select new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR, t.PAYROLCD, t.UPRTRXAM });

                    foreach (var d in benefitLines)
                    {
                        // The benefit setup row is fetched only after ExistsBenefitRecord confirms
                        // it, so the SingleOrDefault below is not expected to return null.
                        if (db.ExistsBenefitRecord(d.EMPLOYID, d.PAYROLCD))
                        {
                            var benefitRecord = (from bm in db.UPR00600s
                                                 where bm.BENEFIT == d.PAYROLCD && bm.EMPLOYID == d.EMPLOYID
                                                 select bm).SingleOrDefault();

                            //if benefit can be taxed in defined state
                            if (benefitRecord.SBJTSUTA == 1)
                            {
                                // BSDORCDS of 0 counts the benefit when the same check has any
                                // type 1 line in SutaState; any other value limits this to the pay
                                // codes listed in UPR00601 with BORCDTYP 1.
                                if (benefitRecord.BSDORCDS == 0)
                                {
                                    var list3 = (from c in db.UPR30100s
                                                 join t in db.UPR30300s
                                                 on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                                                 where c.CHEKNMBR == d.CHEKNMBR && c.PYADNMBR == d.PYADNMBR && c.EMPLOYID == employee &&
                                                             t.PYRLRTYP == 1 && t.SUTASTAT == SutaState &&
                                                             c.VOIDED == 0
                                                 select t.EMPLOYID).Count();

                                    if (list3 != 0)
                                    {


                                        result = result + d.UPRTRXAM;


                                    }
                                }
                                else
                                {
                                    var list4 = (from bo in db.UPR00601s
                                                 where bo.BENEFIT == benefitRecord.BENEFIT && bo.EMPLOYID == benefitRecord.EMPLOYID && bo.BORCDTYP == 1
                                                 select bo.BSDONCDE);
                                    if (list4.Count() != 0)
                                    {
                                        bool next = false;

                                        // The flag only records whether any listed code matched,
                                        // so the line amount is added once even when several codes
                                        // appear on the check.
                                        foreach (String codeT in list4)
                                        {
                                            var list8 = (from c in db.UPR30100s
                                                         join t in db.UPR30300s
                                                         on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                                                         where c.CHEKNMBR == d.CHEKNMBR && c.PYADNMBR == d.PYADNMBR && c.EMPLOYID == employee &&

                                                                t.PAYROLCD == codeT
                                                         && t.PYRLRTYP == 1 && t.SUTASTAT == SutaState
                                                         && c.VOIDED == 0
                                                         select t.EMPLOYID).Count();

                                            if (list8 != 0)
                                            {
                                                next = true;
                                            }
                                        }

                                        if (next)
                                        {
                                            result = result + d.UPRTRXAM;
                                        }


                                    }
                                }

                            }
                        }

                    }







                    return result;
                }
                else
                {
                    // With no type 3 lines in the range the result is zero and no setup rows are
                    // read.
                    return result = 0.0m;
                }


            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Returns a count of distinct employees, not weeks; GetEmployerData calls it once per
        /// month of the period.
        /// </summary>
        internal decimal CalculateEmployeeWeeksWorked(DateTime trxStartDate, DateTime trxEndDate, DateTime chkStartDate, DateTime chkEndDate, CompanyDataDataContext db)
        {

            try
            {


                int d;

                // d counts employees whose type 1 SutaState line begins or ends inside the
                // transaction window on a check dated inside the check window.
                var list = (from c in db.UPR30100s
                            join t in db.UPR30300s
                            on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                            where ((t.TRXBEGDT >= trxStartDate && t.TRXBEGDT <= trxEndDate) || (t.TRXENDDT >= trxStartDate && t.TRXENDDT <= trxEndDate)) &&
                                   c.CHEKDATE >= chkStartDate && c.CHEKDATE <= chkEndDate
                                   && c.VOIDED == 0
                                   && t.PYRLRTYP == 1
                                   && t.SUTASTAT == this.SutaState
                            select c.EMPLOYID).Distinct();

                d = list.Count();

                // e counts employees with checks dated inside the transaction window, compared
                // against the check date, not the line dates.
                var list2 = (from c in db.UPR30100s
                             join t in db.UPR30300s
                             on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                             where c.CHEKDATE >= trxStartDate && c.CHEKDATE <= trxEndDate && c.VOIDED == 0 && t.PYRLRTYP == 1 
                             && t.SUTASTAT == SutaState
                             select c.EMPLOYID).Distinct();

                int e = list2.Count();

                // r counts all employees paid in SutaState in the check window and caps the
                // result.
                var list3 = (from c in db.UPR30100s
                             join t in db.UPR30300s
                             on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                             where c.CHEKDATE >= chkStartDate && c.CHEKDATE <= chkEndDate && c.VOIDED == 0 && t.PYRLRTYP == 1 && t.SUTASTAT == SutaState
                             
                             select c.EMPLOYID).Distinct();
                int r = list3.Count();





                // With d = 8, e = 10 and r = 9 the larger of d and e is 10, capped by r to give 9.
                return Math.Min(Math.Max(d, e), r);;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        

        /// <summary>
        /// True when the given non-voided check has at least one type 3 line for the employee, in
        /// any state.
        /// </summary>
        internal bool ExistsBenifitTypesInCheck(string employee, int pyadnmbr, string checkNumber, CompanyDataDataContext db)
        {
            try
            {
                var existsBenifit = (from c in db.UPR30100s
                                     join t in db.UPR30300s
                                     on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                                     where c.PYADNMBR == pyadnmbr && c.CHEKNMBR == checkNumber && t.PYRLRTYP == 3 && c.EMPLOYID == employee
                                     && c.VOIDED == 0
                                     select t.UPRTRXAM
                 );

                if (existsBenifit.Count() != 0)
                {
                    return true;

                }
                return false;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs the same query as ExistsBenifitTypesInCheck, so for the same arguments both return
        /// the same result.
        /// </summary>
        internal bool ExistsBenifitBasedOnRecords(string employee, int pyadnmbr, string checkNumber, CompanyDataDataContext db)
        {
            try
            {
                var existsBenifit = (from c in db.UPR30100s
                                     join t in db.UPR30300s
                                     on new { c.EMPLOYID, c.PYADNMBR, c.CHEKNMBR } equals new { t.EMPLOYID, t.PYADNMBR, t.CHEKNMBR }
                                     where c.PYADNMBR == pyadnmbr && c.CHEKNMBR == checkNumber && t.PYRLRTYP == 3 && c.EMPLOYID == employee
                                     && c.VOIDED == 0
                                     select t.UPRTRXAM
                 );

                if (existsBenifit.Count() != 0)
                {
                    return true;

                }
                return false;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
