/*
 * Describes one import instruction: the eConnect import type, the delimiter stored as an int,
 * whether a header row is present, and the layout name. The parameterless constructor writes
 * defaults of PMTransactionType, a tab delimiter, header present and an empty layout name. The
 * named constructor chains to it and then overwrites every field, so each such construction logs
 * two start lines. Every constructor logs any exception and rethrows it.
 */
using System;
using System.Reflection;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.ConfigProcessing.Models
{
    /// <summary>
    /// class holding the layout name and delimiter for instruction
    /// </summary>
    public class Instruction : IInstructions
    {
        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
        public Instruction()
        {
            // Logs the start marker with the method name and declaring type; for a constructor,
            // GetCurrentMethod reports the name .ctor.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try

            {
                this.InstructionType = EconnectImportTypes.PMTransactionType;
                // Delimiter is an int property, so the enum is cast here, and readers must cast it
                // back to DelimiterTypes to compare it.
                this.Delimiter = (int)DelimiterTypes.Tab;
                this.HeaderIncluded = true;
                // Empty rather than null, so code reading LayoutName on a default instance always
                // gets a non-null string.
                this.LayoutName = string.Empty;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                // A bare throw rethrows the same exception with its original stack trace once it
                // has been logged.
                throw;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="layoutName"></param>
        /// <param name="delimiter"></param>
        /// <param name="headerIncluded"></param>
        /// <param name="instructionType"></param>
        public Instruction(string layoutName,
                          DelimiterTypes delimiter = DelimiterTypes.Tab,
                          bool headerIncluded = true,
                          EconnectImportTypes instructionType = EconnectImportTypes.PMTransactionType) : this()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Null and empty names both throw ArgumentNullException, which the catch below
                // logs and rethrows.
                if (string.IsNullOrEmpty(layoutName)) throw new ArgumentNullException(nameof(layoutName));
                this.InstructionType = instructionType;
                this.Delimiter = (int)delimiter;
                this.HeaderIncluded = headerIncluded;
                this.LayoutName = layoutName;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// the character separating the values
        /// </summary>
        public int Delimiter { get; set; }

        /// <summary>
        /// indicates if there is a header
        /// </summary>
        public bool HeaderIncluded { get; set; }

        /// <summary>
        /// uses the InstructionType attribute
        /// </summary>
        public EconnectImportTypes InstructionType { get; set; }

        /// <summary>
        /// layout name
        /// </summary>
        public string LayoutName { get; set; }
        #endregion Properties

        #region Methods
        public override string ToString() => Shared.Common.PropertiesToString(this);
        #endregion Methods
    }
}
