/*
 * Blocks outside changes to a control's child list: the public Add and Clear always throw
 * NotSupportedException, Remove throws in most cases, and SetChildIndex is ignored unless a flag
 * is set. Internal callers change the list through the *Internal methods, which go straight to the
 * base collection.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace EvtaNex.DataModel
{
    internal class ReadOnlyControlCollection : Control.ControlCollection
    {
        private bool allowInternalChange;
        private bool allowSetChildIndex;

        public ReadOnlyControlCollection(Control owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Formats the resource text with the owner's type name, using the invariant culture so the
        /// message does not vary with locale.
        /// </summary>
        private string ExceptionMessage
        {
            get
            {
                CultureInfo cultureInfo = CultureInfo.InvariantCulture;
                string aXPanelReadOnlyControlCollection = EvtaNex.Descriptor.StringLiterals.Exception_Readonly_Control_Collection;
                object[] args = new object[] { Owner.GetType().Name };
                return string.Format(cultureInfo, aXPanelReadOnlyControlCollection, args);
            }
        }

        public override void Add(Control value)
        {
            throw new NotSupportedException(ExceptionMessage);
        }

        internal void AddInternal(Control value)
        {
            base.Add(value);
        }

        public override void Clear()
        {
            throw new NotSupportedException(ExceptionMessage);
        }

        internal void ClearInternal()
        {
            try
            {
                // Set only while base.Clear runs, so any Remove calls it makes through the
                // overridden Remove pass the check; finally resets the flag even if Clear throws.
                allowInternalChange = true;
                base.Clear();
            }
            finally
            {
                allowInternalChange = false;
            }
        }

        public override void Remove(Control value)
        {
            // Outside ClearInternal, removal is allowed only for a non-null control whose handle
            // has not been created yet; null, or a control with a live handle, throws.
            if (!allowInternalChange && ((value == null) || value.IsHandleCreated))
            {
                throw new NotSupportedException(ExceptionMessage);
            }
            RemoveInternal(value);
        }

        internal void RemoveInternal(Control value)
        {
            base.Remove(value);
        }

        public override void SetChildIndex(Control child, int newIndex)
        {
            // When allowSetChildIndex is false, the call is dropped silently rather than throwing,
            // unlike Add and Clear.
            if (allowSetChildIndex)
            {
                base.SetChildIndex(child, newIndex);
            }
        }

        internal void SetChildIndexInternal(Control child, int newIndex)
        {
            base.SetChildIndex(child, newIndex);
        }
    }
}
