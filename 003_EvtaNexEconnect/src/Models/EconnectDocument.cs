/*
 * Plain data holder that pairs a string document identifier and an integer type code with an
 * untyped argument array; it has no behavior of its own.
 */
namespace EvtaNex.Econnect.Models
{
    public class EconnectDocument
    {
        private string _id;
        public string DocumentID
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _type;
        public int DocumentType
        {
            get { return _type; }
            set { _type = value; }
        }
        private object[] _args;
        public object[] Args
        {
            get { return _args; }
            set { _args = value; }
        }
    }
}
