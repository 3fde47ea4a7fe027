/*
 * Pairs a formula with the name of the field its result goes to. Clone gives the copy its own
 * formula, while ShallowCopy shares it. Reading and writing XML both go through the shared
 * serializer, which works from the XDravonixSerialize attributes.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using EvtaNex.Attributes;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;
using Messages = EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// A formula whose result is written to the MappingField of the current row.
    /// </summary>
    public class Calculation : ICalculation
    {
        /// <summary>
        /// Formula starts as an empty Formula, so a new Calculation never holds a null formula
        /// unless one is assigned.
        /// </summary>
        public Calculation()
        {
            Formula = new Formula();
        }

        [XDravonixSerialize("Formula")]
        public IFormula Formula { get; set; }

        [XDravonixSerialize("MappingField")]
        public string MappingField { get; set; }

        /// <summary>
        /// The formula is cloned, so the copy can be changed on its own.
        /// </summary>
        public object Clone()
        {
            try
            {
                var model = (ICalculation)Shared.Common.GetInstance(GetType());
                // A null Formula stays null. Otherwise the copy gets its own Formula, so changing
                // copy.Formula.Value leaves this object's text alone.
                model.Formula = (IFormula)Formula?.Clone();
                model.MappingField = MappingField;
                return model;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                // Any failure, including a failed formula clone, is written to the log, and
                // callers see only CloneException.
                throw new CloneException();
            }
        }

        public ICalculation ShallowCopy()
        {
            // Unlike Clone, both objects then point at the same Formula, so editing its text
            // through one shows in the other.
            return (ICalculation)MemberwiseClone();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            Serialization.Common.ReadXml<ICalculation>(this, reader);
        }

        public void WriteXml(XmlWriter writer)
        {
            // WriteRaw emits the serialized root element unescaped, inside whatever element the
            // writer currently has open.
            writer.WriteRaw(Serialization.Common.SerializeDravonixSerilizableObject(this).Root.ToString());
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
