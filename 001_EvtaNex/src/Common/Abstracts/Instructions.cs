namespace EvtaNex.Common.Abstracts
{
    /// <summary>
    /// Layout settings for delimited input: header flag, delimiter code and layout name.
    /// </summary>
    public abstract class Instructions
    {
        public bool HeaderIncluded { get; set; }
        public int Delimiter { get; set; }
        public string LayoutName { get; set; }


        #region Constructors
        public Instructions()
        {
        }


        /// <summary>
        /// new instructions
        /// </summary>
        /// <param name="layoutname"></param>
        /// <param name="delimiter">set in overloads base to delimiter default</param>
        /// <param name="headerIncluded">set in overloads base to headerIncluded default</param>
        public Instructions(string layoutname, int delimiter = 9, bool headerIncluded = true) : this()
        {
            this.LayoutName = layoutname ?? string.Empty;
            this.Delimiter = delimiter;
            this.HeaderIncluded = headerIncluded;
        }

        #endregion Constructors
    }
}
