/*
 * Captures the header fields and delimiter of a layout. Init, which the layout constructor also
 * calls, copies the layout's field references into a new HeaderLayout list and sets the delimiter
 * to Tab. The parameterless constructor leaves HeaderLayout null until Init or Clone sets it. The
 * dispose pattern only records that disposal happened, since no resources are released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.TheMissingLink.Models
{
    public class LayoutSchema : ILayoutSchema
    {
        #region Public Properties
        /// <summary>
        /// Exposed as Enum but stored as DelimiterTypes, so the setter unboxes: any other enum type
        /// throws InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        public Enum Delimiter
        {
            get { return _delimiter; }
            set { _delimiter = (DelimiterTypes)value; }
        }
        public IList<IField> HeaderLayout { get; set; }
        #endregion

        #region Private Member Variables
        private DelimiterTypes _delimiter;

        /// <summary>
        /// Flag: Has Dispose already been called?
        /// </summary>
        [Description("Flag: Has Dispose already been called?")]
        private bool _disposed;
        #endregion

        #region Public Constructors
        public LayoutSchema()
        {
        }

        public LayoutSchema(ILayout layout) : this()
        {
            Init(layout);
        }

        public void Init(ILayout layout)
        {
            SeriLogLogging.WriteLine($@"{Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            
            try
            {
                if (layout == null)
                {
                    throw new ArgumentNullException(nameof(layout));
                }

                // Builds a fresh list on each call, holding the same field objects as
                // layout.Fields rather than clones, so later edits to those fields show through
                // here.
                HeaderLayout = new List<IField>();
                foreach (var field in layout.Fields)
                {
                    HeaderLayout.Add(field);
                }
                Delimiter   = DelimiterTypes.Tab;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
        #endregion

        #region Public Methods
        public object Clone()
        {
            try
            {
                var gType       = GetType();
                var dstObj      = (ILayoutSchema)Shared.Common.GetInstance(gType);
                dstObj.Delimiter = Delimiter;
                // A new list is assigned because the parameterless constructor does not create
                // one; the fields are then cloned into it.
                dstObj.HeaderLayout = new List<IField>();
                Shared.Common.ForEach(HeaderLayout, (r => dstObj.HeaderLayout.Add((IField)r.Clone())));

                return dstObj;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw new CloneException();
            }
        }
        public ILayoutSchema ShallowCopy()
        {
            return (ILayoutSchema)MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        ~LayoutSchema()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only sets the flag, so repeated Dispose calls and the finalizer do nothing further.
            if (!_disposed)
            {
                _disposed = true;
            }
        }
        #endregion
    }
}
