/*
 * Names one OFX field along with the start and end positions recorded for it; both constructors
 * reject a null or empty name with ArgumentNullException.
 */
using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class OfxFieldProperties
    {
        public short StartPostition { get; set; }
        public short EndPosition { get; set; }

        public string FieldName { get; set; }

        /// <summary>
        /// This form leaves StartPostition and EndPosition at 0, whereas the XML path in
        /// OfxColumnMapping passes -1 when a position is not given.
        /// </summary>
        public OfxFieldProperties(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            this.FieldName = fieldName;
        }

        public OfxFieldProperties(string fieldName, short startPos, short endPos)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            this.FieldName = fieldName;
            this.StartPostition = startPos;
            this.EndPosition = endPos;
        }
    }
}
