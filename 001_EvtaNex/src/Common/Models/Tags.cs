/*
 * Derives from EvtaNex.Abstracts.Tags, adding only a parameterless constructor that calls base.
 */
using EvtaNex.Abstracts;

namespace EvtaNex.Common.Models
{
    public class Tags : EvtaNex.Abstracts.Tags
    {
        public Tags() : base()
        {
        }
    }
}
