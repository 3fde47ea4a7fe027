/*
 * Exposes an object list to COM clients, with indexed read, count, add, existence test, sort,
 * index lookup and dispose.
 */
using System.Runtime.InteropServices;

namespace EvtaNex.Generics
{
    [ComVisible(true)]
    [Guid("2A920752-3E24-40F4-B50D-573F618248BD")]
    public interface IComCallListOf
    {

        #region I-NF

        /// <summary>
        /// The Guid and DispIds 1 to 7 form the COM identity and dispatch numbers; changing them
        /// breaks late-bound callers.
        /// </summary>
        [DispId(1)]
        object this[int index] { get; }

        [DispId(2)]
        int Count { get; }

        [DispId(3)]
        void Add(object field);

        [DispId(4)]
        bool Exists(object field);

        [DispId(5)]
        void Sort();

        [DispId(6)]
        int FindIndex(object field);

        [DispId(7)]
        void Dispose();

        #endregion

    }


}
