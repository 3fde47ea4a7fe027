using System;

using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// One step that moves a character range of a source string into a destination position, tied
    /// to a preprocess and a source string by their IDs.
    /// </summary>
    public class CommandModule
    {
        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        public Int32 Sequence { get; set; }

        /// <summary>
        /// Gets or sets the start position.
        /// </summary>
        public Int32 StartPosition { get; set; }

        /// <summary>
        /// Gets or sets the end position.
        /// </summary>
        public Int32 EndPosition { get; set; }

        /// <summary>
        /// Gets or sets the destination position.
        /// </summary>
        public Int32 DestinationPosition { get; set; }

        /// <summary>
        /// Gets or sets the data entry character.
        /// </summary>
        public string DataEntryChar { get; set; }

        /// <summary>
        /// Gets or sets the source string identifier.
        /// </summary>
        public Guid SourceStringID { get; set; }

        /// <summary>
        /// Gets or sets the pre process identifier.
        /// </summary>
        public Guid PreProcessID { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandModule"/> class.
        /// </summary>
        public CommandModule()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandModule"/> class.
        /// </summary>
        /// <param name="preProcessID">The pre process identifier.</param>
        /// <param name="sourceStringID">The source string identifier.</param>
        /// <param name="sequence">The sequence.</param>
        /// <param name="startPosition">The start position.</param>
        /// <param name="endPosition">The end position.</param>
        /// <param name="destinationPosition">The destination position.</param>
        public CommandModule(Guid preProcessID, Guid sourceStringID, int sequence, int startPosition, int endPosition, int destinationPosition)
            : this()
        {
            // Only the positional values are set here, so DataEntryChar stays null.
            this.PreProcessID = preProcessID;
            this.SourceStringID = sourceStringID;
            this.Sequence = sequence;
            this.StartPosition = startPosition;
            this.EndPosition = endPosition;
            this.DestinationPosition = destinationPosition;
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
