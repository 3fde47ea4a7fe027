/*
 * Wraps a list of objects in a COM-visible class so callers can add, index, search and sort items.
 * Dispose drops the list, after which every member fails on the null reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using EvtaNex.Generics;

namespace EvtaNex.Common.BAL
{
    [ComVisible(true)]
    [Guid("7AB7C33E-B44C-48FE-8240-84C2370BEF5E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ListOf : IComCallListOf
    {
        private bool disposed;

        private List<object> _listObject = new List<object>();

        public ListOf()
        {
        }

        public object this[int index]
        {
            // The index must be within 0 to Count - 1, or List throws ArgumentOutOfRangeException.
            get { return _listObject[index]; }
            set { _listObject[index] = value; }
        }

        public int Count => _listObject.Count();

        public void Add(object field)
        {
            _listObject.Add(field);
        }

        public bool Exists(object field)
        {
            // Contains uses the default equality comparer, so boxed values are compared by value.
            return _listObject.Contains(field);
        }

        public void Sort()
        {
            // Uses the default comparer, so every item must implement IComparable with mutually
            // comparable types, or Sort throws InvalidOperationException.
            _listObject.Sort();
        }

        public int FindIndex(object field)
        {
            // Compares with Equals, as Exists does, so a boxed value equal to a stored one is found.
            return _listObject.FindIndex(r => Equals(r, field));
        }

        #region IDisposable Members

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            _listObject = null;

            disposed = true;
        }

        ~ListOf()
        {
            Dispose(false);
        }

        #endregion IDisposable Members
    }
}
