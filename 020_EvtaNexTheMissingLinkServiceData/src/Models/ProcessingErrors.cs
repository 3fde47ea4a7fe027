/*
 * Gathers ErrorFile records for one failed file into a list and can turn the whole collection into
 * an XElement. Each constructor first runs the parameterless one, which creates the empty list.
 * The others then add entries: one per processing bundle, or a single entry with an empty user.
 * GetElement serializes the object with XmlSerializer and returns the root element of the
 * resulting document. Every member logs its start, and on an exception it logs it and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;
using EvtaNex.Xml;
using EvtaNex.Xml.Serialization;

namespace EvtaNex.TheMissingLink.Service.DataModel.Models
{
    [Serializable]
    public class ProcessingErrors
    {
        public List<ErrorFile> ErrorFiles { get; set; }

        public ProcessingErrors()
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                ErrorFiles = new List<ErrorFile>();
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        } // blank .ctor


        /// <summary>
        /// With a null bundle list, msg is replaced by a fixed notice and one entry is added. With
        /// an empty list, no entries are added at all.
        /// </summary>
        public ProcessingErrors(string filename, string msg, IList<IProcessingBundle> processingBundles, DateTime? failDate) : this()
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The list is rebuilt empty, so the result holds only the entries added below.
                ErrorFiles = new List<ErrorFile>();

                if (processingBundles == null)
                {
                    msg = "There was no data read in for this file.";
                    // string.Empty is not null, so the user ends up empty rather than taking
                    // ErrorFile's "no user noted" default.
                    this.ErrorFiles.Add(new ErrorFile(filename, msg, string.Empty, failDate));
                    return;
                }

                foreach (IProcessingBundle item in processingBundles)
                {
                    // Each entry's message holds the base message and only its own bundle's
                    // source text.
                    string itemMsg = msg + $"{Environment.NewLine}{Environment.NewLine}Source Document:{Environment.NewLine}{item.ToErrorString()}";
                    // The bundle overload also stores the bundle's error string in SourceData, so
                    // the source text appears in both the message and SourceData.
                    ErrorFile err = new ErrorFile(filename, itemMsg, item ?? new ProcessingBundle(), failDate);
                    this.ErrorFiles.Add(err);
                }
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        } // .ctor

        /// <summary>
        /// Adds exactly one entry, with an empty user and no SourceData.
        /// </summary>
        public ProcessingErrors(string filename, string msg, DateTime? failDate) : this()
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                ErrorFiles = new List<ErrorFile>();

                ErrorFile err = new ErrorFile(filename, msg, string.Empty, failDate);
                this.ErrorFiles.Add(err);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }
        } // .ctor

        public static XElement GetElement(ProcessingErrors processingErrorsOject)
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {

                // The serializer is built for the whole ProcessingErrors type, so every ErrorFile
                // in the list is written as part of one document.
                XmlSerializer serializer = new XmlSerializer(typeof(ProcessingErrors));
                return Xml.Common.ToXDocument(Xml.Serialization.Common.SerializeObject(null, processingErrorsOject, serializer)).Root;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }

        } // GetElement


        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }  // ToString


    } // class ProcessingErrors
}
