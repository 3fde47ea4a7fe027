/*
 * A LINQ to SQL context: its constructors pass a connection and a mapping to the base DataContext,
 * its table properties expose typed tables through GetTable, and ExistsBenefitRecord runs a count
 * query over the UPR00600 table to report whether an employee already holds a given benefit.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;

namespace QuasaVia.DAL {
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name = "TWO16")]
    internal class CompanyDataDataContext : System.Data.Linq.DataContext {

        /// <summary>
        /// Returns true when at least one UPR00600 row has EMPLOYID equal to employee and BENEFIT
        /// equal to benefit; for example, two matching rows give a count of 2, so the result is
        /// true, while zero matches leave it false.
        /// </summary>
        public bool ExistsBenefitRecord(string employee, string benefit) {
            try {
                bool benefitFound = false;
                // Count is translated into a single SQL query, so the matching rows are counted by
                // the database rather than loaded into memory.
                if ((from b in this.UPR00600s
                     where b.EMPLOYID == employee &&
                     b.BENEFIT == benefit
                     select b.EMPLOYID).Count() != 0)
                    benefitFound = true;
                return benefitFound;
            }
            catch (Exception c) { throw c; }
        }

        /// <summary>
        /// One static mapping, built from the attributes on the entity classes, is shared by every
        /// instance made through the first three constructors; the last two take their own mapping
        /// instead.
        /// </summary>
        private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Reads the connection string from the application settings.
        /// </summary>
        public CompanyDataDataContext() : base(global::QuasaVia.Properties.Settings.Default.TWO16ConnectionString, mappingSource) {
        }

        public CompanyDataDataContext(string connection) : base(connection, mappingSource) {
        }

        public CompanyDataDataContext(System.Data.IDbConnection connection) : base(connection, mappingSource) {
        }

        public CompanyDataDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : base(connection, mappingSource) {
        }

        public CompanyDataDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : base(connection, mappingSource) {
        }

        /// <summary>
        /// Each table property calls GetTable on every access, and a query built on it runs only
        /// when it is enumerated.
        /// </summary>
        internal System.Data.Linq.Table<TWO03500> TWO03500s {
            get {
                return this.GetTable<TWO03500>();
            }
        }

        internal System.Data.Linq.Table<UPR40100> UPR40100s {
            get {
                return this.GetTable<UPR40100>();
            }
        }

        internal System.Data.Linq.Table<UPR00100> UPR00100s {
            get {
                return this.GetTable<UPR00100>();
            }
        }

        internal System.Data.Linq.Table<UPR30300> UPR30300s {
            get {
                return this.GetTable<UPR30300>();
            }
        }

        internal System.Data.Linq.Table<UPR30100> UPR30100s {
            get {
                return this.GetTable<UPR30100>();
            }
        }

        internal System.Data.Linq.Table<UPR00600> UPR00600s {
            get {
                return this.GetTable<UPR00600>();
            }
        }

        internal System.Data.Linq.Table<UPR00601> UPR00601s {
            get {
                return this.GetTable<UPR00601>();
            }
        }

        public System.Data.Linq.Table<SY01500> SY01500s {
            get {
                return this.GetTable<SY01500>();
            }
        }

        public System.Data.Linq.Table<SY01200> SY01200s {
            get {
                return this.GetTable<SY01200>();
            }
        }
    }
}
