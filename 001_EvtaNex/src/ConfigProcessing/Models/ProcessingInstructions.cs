/*
 * Gathers the companies to process, the import instructions and the debug settings. The
 * parameterless constructor creates both lists. Each of the other two constructors chains to it
 * and then adds one entry: either an import built from a name, an active flag and an import type,
 * or a given company. DebugMode is not set by any constructor here, so it is null until a caller
 * assigns it. Failures are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.ConfigProcessing.Models
{
    /// <summary>
    /// Contains the debug mode and companies and the import instructions
    /// </summary>
    public class ProcessingInstructions : IProcessingInstructions
    {
        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
        public ProcessingInstructions()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Both lists are created before any other constructor body runs, so the Contains
                // and Add calls below never work on a null list.
                this.Companies = new List<IProcessingCompany>();
                this.ImportInstructions = new List<IProcessingImport>();
            }
            catch (System.Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Constructor to add a Processing Import class to the instruction collection
        /// </summary>
        /// <param name="name"></param>
        /// <param name="active"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="CollectionDuplicateException"></exception>
        public ProcessingInstructions(string name, bool active = true, EconnectImportTypes instructionType = EconnectImportTypes.PMTransactionType) : this()
        {
            // Each chained constructor logs its own start line after the parameterless one has
            // logged, giving two lines per call.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Null and empty names both throw ArgumentNullException before anything is added.
                if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
                // The instructionType argument is stored in ImportType; ProcessingImport's
                // InstructionType has no setter and keeps its default value.
                IProcessingImport data = new ProcessingImport
                {
                    Active = active,
                    Name = name,
                    ImportType = instructionType
                };

                // If a match is found, the exception message holds the standard text followed by
                // the entry's ToString output.
                if (this.ImportInstructions.Contains(data)) throw new CollectionDuplicateException(Messages.ExceptionCollectionAlreadyContainsMember + ":\r\nMemberInformation:\r\n" + data.ToString());

                // For example, new ProcessingInstructions("Payables") yields one active
                // PMTransactionType import named Payables and an empty Companies list.
                this.ImportInstructions.Add(data);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// constructor to add a Company record to the Company collection
        /// </summary>
        /// <param name="company"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="CollectionDuplicateException"></exception>
        public ProcessingInstructions(IProcessingCompany company) : this()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // A null company is rejected before the duplicate check, because that check's
                // message reads company.DbID.
                if (company == null) throw new ArgumentNullException(nameof(company));
                if (this.Companies.Contains(company)) throw new CollectionDuplicateException(Messages.ExceptionCollectionAlreadyContainsMember + ": " + company.DbID);
                // The given object itself is stored, not a copy, so later changes to it show
                // through Companies.
                this.Companies.Add(company);
            }
            catch (System.Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// list of companies processed
        /// </summary>
        [Description("List of the Companies, DBid and Active status")]
        public IList<IProcessingCompany> Companies { get; set; }

        /// <summary>
        /// info for debug processing
        /// </summary>
        public IDebugMode DebugMode { get; set; }

        /// <summary>
        /// list of the import types to process
        /// </summary>
        [Description("Contains the instructions for the import Types")]
        public IList<IProcessingImport> ImportInstructions { get; set; }
        #endregion Properties

        #region Methods
        #region Overrides
        public override string ToString() => Shared.Common.PropertiesToString(this);
        #endregion Overrides
        #endregion Methods
    }
}
