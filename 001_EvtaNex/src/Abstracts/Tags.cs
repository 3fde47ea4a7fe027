using EvtaNex.Common;

namespace EvtaNex.Abstracts
{
    /// <summary>
    /// Base of the tag objects put on controls; carries the RequiredProperties that validation reads.
    /// </summary>
    public abstract class Tags : ITags
    {
        public RequiredProperties RequiredObj { get; set; }

        protected Tags()
        {
        }

        public override string ToString() => Shared.Common.PropertiesToString(this);
    }
}
