using System;
using System.Collections.Generic;
using System.Linq;

namespace EvtaNex.Shared
{
    /// <summary>
    /// Members the report classes (ECR.DataModel) call on Common.
    /// </summary>
    public static partial class Common
    {
        /// <summary>
        /// 1 for true, 0 for false: the form flag columns take.
        /// </summary>
        public static byte ToByte(this bool parm)
        {
            return Convert.ToByte(parm);
        }

        /// <summary>
        /// The rows as a list, only the first one when takeFirst is true; an empty list when there
        /// are none (no exception). takeFirst is nullable only so that this overload never competes
        /// with IsEmpty(source, throwException) for a positional bool.
        /// </summary>
        public static IEnumerable<T> IsEmpty<T>(IEnumerable<T> source, bool? takeFirst)
        {
            var list = source?.ToList() ?? new List<T>();
            return takeFirst == true ? list.Take(1).ToList() : list;
        }
    }
}
