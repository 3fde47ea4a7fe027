/*
 * Plain record for a configuration category: an ID, a name and a parent ID.
 */
namespace EvtaNex.ConfigProcessing
{
    public class ConfigCategories
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int ParentID { get; set; }
    }
}
