/*
 * Holds descriptive data for one company as settable properties: name, short ID, database name,
 * address, phone and fax numbers, and two user-defined fields.
 */
namespace ECR.DataModel.Models
{
    using System.Reflection;
    using EvtaNex.Logging;

    public class CompanyClass
    {
        public string Name { get; set; }
        public short ID { get; set; }
        public string DatabaseName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Fax { get; set; }
        public string UserDefined1 { get; set; }
        public string UserDefined2 { get; set; }

        /// <summary>
        /// Only logs its own creation, naming ".ctor" and this class; no property is set, so the
        /// strings start null.
        /// </summary>
        public CompanyClass()
        {
            Logger.WriteLine("Starting - {0} Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
        }
    }
}
