/*
 * Derives from the abstract Criteria base, adding a flag that starts false and an object array.
 */
namespace EvtaNex.GPAddIns
{
    public class Criteria : EvtaNex.Abstracts.Criteria
    {
        private bool isSet = false;
        private object[] values;
    }
}
