/*
 * A static front end for reading and writing OFX data through OfxReader, OfxDepWriter and
 * OfxEbrWriter, which logs entry and any exception and then rethrows it. Reading turns a file into
 * an XElement using a dictionary of OFX type mappings. Each writer takes that element together
 * with import mappings and a connection, and returns the writer's int result. Progress from the
 * reader's and writers' static events is relayed through one private handler to this class's own
 * static ProgressEvent, so listeners subscribe here only. Writer calls subscribe the handler
 * before writing and remove it in finally, while on the read path only the FileFormat overload
 * removes it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using EvtaNex;
using EvtaNex.Logging;
using EzBankRec.Abstracts;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Models;

namespace EzBankRec.FileReader.BAL
{
    public static class OfxController
    {
        #region Events

        /// <summary>
        /// Single outlet for progress from both the reader and the writers; it is raised only while
        /// ProgressWatcher is attached to their static events.
        /// </summary>
        public static event EventHandler<ProgressEventArgs> ProgressEvent;

        #endregion

        #region Methods

        /// <summary>
        /// Delegates to the dictionary overload using the format's OFX type mappings. The finally
        /// block also runs when the null check throws before any subscription, and removing a
        /// handler that was never added does nothing.
        /// </summary>
        public static XElement OfxReader(FileFormat fileFormat, string filename)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (fileFormat == null)
                    throw new ArgumentNullException(nameof(fileFormat));
                return OfxReader(fileFormat.ImportMappings.OfxSettings.OfxTypeMappings, filename);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(OfxReader));
                throw;
            }
            finally
            {
                // Detaches the relay from the reader's event that the overload subscribed to.
                EzBankRec.Abstracts.OfxReader.ProgressEvent -= ProgressWatcher;
            }
        }

        /// <summary>
        /// Rejects null mappings and a null or empty file name before the reader is created, so
        /// invalid arguments never subscribe a handler; the reader is disposed when the method
        /// returns.
        /// </summary>
        public static XElement OfxReader(Dictionary<string, OfxMappingType> ofxTypeMappings, string filename)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (ofxTypeMappings == null)
                    throw new ArgumentNullException(nameof(ofxTypeMappings));
                if (string.IsNullOrEmpty(filename))
                    throw new ArgumentNullException(nameof(filename));
                using var cls = new OfxReader();
                // Subscribes to a static event on each call and is not removed here; the FileFormat
                // overload removes it, while direct calls stack handlers and each progress update
                // is relayed once per earlier call.
                EzBankRec.Abstracts.OfxReader.ProgressEvent += ProgressWatcher;
                return cls.Read(ofxTypeMappings, filename, true);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(OfxReader));
                throw;
            }
        }

        /// <summary>
        /// Writes deposit data from the OFX element using the format's import mappings; the int
        /// comes straight from OfxDepWriter.Write, and any exception is logged and then rethrown
        /// with its stack intact.
        /// </summary>
        public static int OFXDepWriter(IConnection connClass, FileFormat fileFormat, string filename, string checkBook, XElement ofxElement)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using var cls = new OfxDepWriter();
                // Adds the relay to the writer's event for the duration of the write; the finally
                // block removes it again even on failure.
                EzBankRec.Abstracts.OfxWriter.ProgressEvent += ProgressWatcher;
                return cls.Write(connClass, filename, checkBook, ofxElement, fileFormat.ImportMappings);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(OFXDepWriter));
                throw;
            }
            finally
            {
                EzBankRec.Abstracts.OfxWriter.ProgressEvent -= ProgressWatcher;
                Logger.WriteLine("Finally...");
            }
        }

        /// <summary>
        /// Same flow as the deposit writer but uses OfxEbrWriter, which receives reconNumber when
        /// it is constructed.
        /// </summary>
        public static int OFXEbrWriter(IConnection connClass, FileFormat fileFormat, string filename, string checkBook,
            XElement ofxElement, int reconNumber)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using var cls = new OfxEbrWriter(reconNumber);
                EzBankRec.Abstracts.OfxWriter.ProgressEvent += ProgressWatcher;
                return cls.Write(connClass, filename, checkBook, ofxElement, fileFormat.ImportMappings);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(OFXEbrWriter));
                throw;
            }
            finally
            {
                EzBankRec.Abstracts.OfxWriter.ProgressEvent -= ProgressWatcher;
                Logger.WriteLine("Finally...");
            }
        }

        /// <summary>
        /// Takes ImportMappings directly instead of reading them from a FileFormat; otherwise
        /// identical to the overload above.
        /// </summary>
        public static int OFXEbrWriter(IConnection connClass, ImportMappings importMappings, string filename, string checkBook,
            XElement ofxElement, int reconNumber)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using var cls = new OfxEbrWriter(reconNumber);
                EzBankRec.Abstracts.OfxWriter.ProgressEvent += ProgressWatcher;
                return cls.Write(connClass, filename, checkBook, ofxElement, importMappings);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(OFXEbrWriter));
                throw;
            }
            finally
            {
                EzBankRec.Abstracts.OfxWriter.ProgressEvent -= ProgressWatcher;
                Logger.WriteLine("Finally...");
            }
        }

        /// <summary>
        /// Forwards sender and arguments unchanged; when nothing is subscribed, the
        /// null-conditional call does nothing.
        /// </summary>
        private static void ProgressWatcher(object sender, ProgressEventArgs e) => ProgressEvent?.Invoke(sender, e);

        /// <summary>
        /// Runs the reader's mapping swap for the format, then returns the static OfxTypes.Types
        /// dictionary rather than anything from the reader instance, so the result is whatever that
        /// shared dictionary holds after the call.
        /// </summary>
        public static Dictionary<string, OfxMappingType> SwapOutOfxMappings(FileFormat fileFormat)
        {
            using var cls = new OfxReader();
            cls.SwapOutOfxMappings(fileFormat);
            return OfxTypes.Types;
        }

        /// <summary>
        /// Same as above, but starts from a mapping dictionary instead of a FileFormat.
        /// </summary>
        public static Dictionary<string, OfxMappingType> SwapOutOfxMappings(Dictionary<string, OfxMappingType> ofxTypeMappings)
        {
            using var cls = new OfxReader();
            cls.SwapOutOfxMappings(ofxTypeMappings);
            return OfxTypes.Types;
        }

        #endregion
    }
}
