using System;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// This attribute is used to specify the range (low/high) of values that
    /// a member value type should have. For example if the range is 0 to 100.
    /// it means the value should be greater than or equal to 0 and 
    /// less than or equal to 100.
    /// 
    /// We can specify it using the constructor as follows:
    /// 
    /// [Attributes.Range(0,100)]
    /// public float PercentComplete{get;set;}
    ///
    /// You can only specify this for numerical types...not date times 
    /// strings or other struct members.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class Range : Attribute
    {
        public double LowValue { get; set; }
        public double HighValue { get; set; }
        /// <summary>
        /// Both bounds are inclusive and equal values are allowed, e.g. Range(5,5) permits only 5.
        /// </summary>
        public Range(double lowValue,double highValue)
        {
            // Only the constructor checks the order; the public setters can later set LowValue
            // above HighValue.
            if (lowValue > highValue)
                throw new ArgumentOutOfRangeException("lowValue",
                    lowValue , "lowValue must be less than higValue");
            LowValue = lowValue;
            HighValue = highValue;
            
        }



    }
}
