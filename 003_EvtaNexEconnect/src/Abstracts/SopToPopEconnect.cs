/*
 * Builds Dynamics GP SOP-to-POP link transactions into one eConnect request, submits them as a
 * single record-create batch, and reports per-document progress through events. In the
 * SOPtoPOPTransactionType overload of EconnectProcessor, the caller's connection supplies both
 * connection strings, and each input passes through CreateSOP2POPTransactionType. That method
 * returns a trimmed copy holding only taSopToPopLink and raises DocumentInProcess. The copies are
 * serialized to XML and processed together, and DocumentSuccess fires for each input only after
 * the whole batch returns without an exception. Failures are logged and rethrown at each level.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Authentication;
using EvtaNex.Data;
using EvtaNex.Econnect.Models;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Common.Descriptor;
using static EvtaNex.Shared.Common;

namespace EvtaNex.Econnect.Abstracts
{
    public class SopToPopEconnect : IDisposable
    {
        bool _disposedValue;
        const int portNumber = 500;
        /// <summary>
        /// Static, so the value given to the debug constructor is shared by every instance, and the
        /// last one constructed sets it for all.
        /// </summary>
        static bool debug;
        static Connection connectionClass;
        GetNextDocNumbers getDocNumberc = new GetNextDocNumbers();
        static System.Security.SecureString _secureConnectionString;
        static XmlSerializer _serializer;

        public SopToPopEconnect()
        {
            // Replaces the shared static serializer on each construction, so all instances hold
            // the one created last.
            _serializer = new XmlSerializer(typeof(eConnectType));
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the serializer is set before the
        /// shared debug flag is assigned.
        /// </summary>
        public SopToPopEconnect(bool debug) : this()
        {
            SopToPopEconnect.debug = debug;
        }

        /// <summary>
        /// Add SOP<::>POP Transaction
        /// </summary>
        protected virtual SOPtoPOPTransactionType CreateSOP2POPTransactionType
            (SOPtoPOPTransactionType sop2popTransactionType)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, " +
                             $"{MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                //
                //  Do a clean copy of the SOPtoPOPTransactionType to remove unecessary fields
                //
                SOPtoPOPTransactionType specificSop2popTransactionType = sop2popTransactionType.CopyTo
                    (new SOPtoPOPTransactionType(), true, null);
                // Only taSopToPopLink is carried over from the copy; every other member stays at
                // its default, so nothing else reaches the eConnect XML.
                SOPtoPOPTransactionType snSop2popTransactionType = new SOPtoPOPTransactionType()
                {
                    taSopToPopLink = specificSop2popTransactionType.taSopToPopLink
                };

                // The arguments are built only when a handler is attached. DocumentID comes from
                // the trimmed copy and DocumentType from the input. With a handler attached, a
                // null taSopToPopLink throws here, and the exception is logged and rethrown below.
                DocumentInProcess?.Invoke(this, new EconnectDocumentArgs()
                {
                    DocumentProperties = new List<EconnectDocument>(1)
                    {
                        new EconnectDocument()
                        {
                            DocumentID = snSop2popTransactionType.taSopToPopLink.SOPNUMBE,
                            DocumentType = sop2popTransactionType.taSopToPopLink.SOPTYPE
                        }
                    }
                });

                return snSop2popTransactionType;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(CreateSOP2POPTransactionType));
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Econnect SOP to POP Processor
        /// </summary>
        public virtual void EconnectProcessor(IConnection connClass, SOPtoPOPTransactionType[] sop2popTransactionTypes)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, " +
                             $"{MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Both strings derive from the same secured connection string, and the eConnect
                // one also takes the database name. XmlTempFile is empty, so SerializeObject below
                // receives an empty path.
                Econnect cEconnect = new Econnect()
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(
                        Security.ConvertToUnsecureString
                            (connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = Security.ConvertToUnsecureString
                        (connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };

                try
                {
                    eConnectType eConnectObject = new eConnectType();
                    // The output array has the same length as the input, and i keeps positions
                    // aligned one for one. A null input array throws here. An empty one yields an
                    // empty batch and no events.
                    eConnectObject.SOPtoPOPTransactionType =
                        new SOPtoPOPTransactionType[sop2popTransactionTypes.Length];
                    int i = 0;

                    foreach (SOPtoPOPTransactionType sop2popTransactionType in sop2popTransactionTypes)
                    {
                        // For three inputs this raises DocumentInProcess three times and fills
                        // slots 0, 1 and 2 before anything is submitted.
                        eConnectObject.SOPtoPOPTransactionType[i] = CreateSOP2POPTransactionType(sop2popTransactionType);
                        i++;
                    }

                    cEconnect.EconnectObject = eConnectObject;
                    // The serializer is built from the runtime type of the request, and the XML is
                    // produced before processing starts.
                    cEconnect.Serializer = new XmlSerializer(eConnectObject.GetType());
                    cEconnect.XmlDocument = EconnClassHelper.SerializeObject($"{cEconnect.XmlTempFile}",
                        cEconnect.EconnectObject, cEconnect.Serializer);

                    // One call submits every transaction together. If it throws, no
                    // DocumentSuccess event is raised for any document in the batch.
                    Econnect.EconnectProcess(cEconnect, Econnect.eConnTrxType.TrxRecordCreate,
                        Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");

                    foreach (SOPtoPOPTransactionType sop2popTransactionType in sop2popTransactionTypes)
                    {
                        // The sender is the original input transaction, not the trimmed copy sent
                        // to eConnect.
                        DocumentSuccess?.Invoke(sop2popTransactionType, new EconnectDocumentArgs()
                        {
                            DocumentProperties = new List<EconnectDocument>(1)
                            {
                                new EconnectDocument()
                                {
                                    DocumentID = sop2popTransactionType.taSopToPopLink.SOPNUMBE,
                                    DocumentType = sop2popTransactionType.taSopToPopLink.SOPTYPE
                                }
                            }
                        });
                    }
                }
                catch (EconnectException ex)
                {
                    // An exception from the inner block is logged here and logged again by the
                    // outer catch after the rethrow.
                    Logger.WriteLineException(ex, nameof(EconnectProcessor));
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.WriteLineException(ex, nameof(EconnectProcessor));
                    throw;
                }
            }
            catch (Exception ex)
            {
                // The outer catch also covers building the Econnect object, such as converting the
                // secured connection string.
                Logger.WriteLineException(ex, nameof(EconnectProcessor));
                throw;
            }
        }

        /// <summary>
        /// Econnect SOP to POP Processor
        /// </summary>
        public virtual void EconnectProcessor(IConnection connClass, Sop2Pop[] sop2popTypes)
        {
            // Builds, serializes and submits a batch in the same way as the overload above, but
            // raises neither DocumentInProcess nor DocumentSuccess.
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, " +
                             $"{MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Econnect cEconnect = new Econnect()
                {
                    EconnectConnString = EconnClassHelper.MakeEconnConnection(
                        Security.ConvertToUnsecureString
                            (connClass.SecuredConnectionString), connClass.Database),
                    ConnectionString = Security.ConvertToUnsecureString
                        (connClass.SecuredConnectionString),
                    XmlTempFile = string.Empty
                };

                try
                {
                    eConnectType eConnectObject = new eConnectType();
                    eConnectObject.SOPtoPOPTransactionType =
                        new SOPtoPOPTransactionType[sop2popTypes.Length];
                    int i = 0;

                    foreach (Sop2Pop sop2popTransactionType in sop2popTypes)
                    {
                        i++;
                    }

                    cEconnect.EconnectObject = eConnectObject;
                    cEconnect.Serializer = new XmlSerializer(eConnectObject.GetType());
                    cEconnect.XmlDocument = EconnClassHelper.SerializeObject($"{cEconnect.XmlTempFile}",
                        cEconnect.EconnectObject, cEconnect.Serializer);

                    Econnect.EconnectProcess(cEconnect, Econnect.eConnTrxType.TrxRecordCreate,
                        Econnect.ProcessingMode.Batch, Logger.Debug, @"c:\temp\econnectDebug.xml");
                }
                catch (EconnectException ex)
                {
                    Logger.WriteLineException(ex, nameof(EconnectProcessor));
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.WriteLineException(ex, nameof(EconnectProcessor));
                    throw;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(EconnectProcessor));
                throw;
            }
        }

        public override string ToString()
        {
            // Delegates to the statically imported PropertiesToString helper, passing this
            // instance.
            return PropertiesToString(this);
        }

        #region IDisposable Support


        /// <summary>
        /// DocumentInProcess is raised from CreateSOP2POPTransactionType with this object as
        /// sender. DocumentSuccess is raised after a successful batch with each input transaction
        /// as sender.
        /// </summary>
        public event EventHandler<EconnectDocumentArgs> DocumentInProcess;
        public event EventHandler<EconnectDocumentArgs> DocumentSuccess;

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running again once Dispose has been called explicitly.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls no-ops. Disposal only sets it and releases nothing
            // else.
            if (_disposedValue)
            {
                return;
            }

            _disposedValue = true;
        }

        ~SopToPopEconnect()
        {
            // Passes false because the finalizer runs outside an explicit Dispose call.
            Dispose(false);
        }

        #endregion
    }
}
