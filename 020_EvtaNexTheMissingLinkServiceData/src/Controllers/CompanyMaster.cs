/*
 * Declares an internal class holding only an empty parameterless constructor.
 */
namespace EvtaNex.TheMissingLink.Service.DataModel.Controllers
{
    class CompanyMaster
    {
        public CompanyMaster()
        {
        }  // CompanyMaster
    }  // class CompanyMaster
}
