namespace EvtaNex.Common.InterFaces.TheMissingLink
{
    /// <summary>
    /// TEXT CONNECTOR CLASS
    /// </summary>
    public class TextConnector
    {
        /// <summary>
        /// CONNECTION ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// SEARCH PATTERN
        /// </summary>
        public string SearchPattern { get; set; }

        /// <summary>
        /// HAS HEADER
        /// </summary>
        public bool HasHeader { get; set; }

        /// <summary>
        /// DELIMITER
        /// </summary>
        public string Delimiter { get; set; }

        /// <summary>
        /// TEXT CONNECTOR CLASS
        /// </summary>
        public TextConnector() : base()
        {
        }

        /// <summary>
        /// TO STRING
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
