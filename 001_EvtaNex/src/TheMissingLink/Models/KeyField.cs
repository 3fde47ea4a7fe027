/*
 * Pairs a field definition with a value and orders key fields by their field definitions alone;
 * Value never takes part in a comparison.
 */
using System;
using System.Collections.Generic;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.TheMissingLink.Models
{
    public class KeyField : IKeyField
    {
        #region Public Properties
        public IField Field { get; set; }
        public Object Value { get; set; }
        #endregion

        #region Public Constructors
        public KeyField()
        {
        }
        #endregion

        #region Public Methods
        public Object Clone()
        {
            try
            {
                var keyField = (IKeyField)Shared.Common.GetInstance(GetType());
                keyField.Value = Value;
                // Field is cloned while Value is assigned as the same reference; a null Field
                // throws here, and the exception is logged and rethrown unchanged.
                keyField.Field = (IField)Field.Clone();
                return keyField;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public int CompareTo(IList<IKeyField> keyFields)
        {
            if (keyFields == null)
            {
                return 0;
            }
            // Compares this Field with each list entry's Field in order and returns the first
            // non-zero result, so results of 0, -1 and 1 give -1; an empty list gives 0.
            foreach (var keyField in keyFields)
            {
                var result = Field.CompareTo(keyField.Field);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }

        public int CompareTo(IKeyField keyField)
        {
            // A null key, or one without a value, counts as equal even when the fields differ.
            if (keyField == null || keyField.Value == null)
            {
                return 0;
            }

            return Field.CompareTo(keyField.Field);
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
        #endregion
    }
}
