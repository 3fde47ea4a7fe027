/*
 * Holds one unit of import work: the payload in Data, where it goes in eConnect, its file and
 * folders, its status and errors, and any child bundles in RelatedBundles, so a parent and its
 * children travel together as a tree. Clone copies that whole tree. CloneCore copies one bundle's
 * settings and passes Data, Layout, the SMTP settings, each exception and each key field through a
 * Clone call. Clone and CloneBundles then walk RelatedBundles recursively and attach each copied
 * child. The constructor's non-null defaults are what let CloneCore call Clone on Layout and
 * SmtpConnectionType without checks. Clone, CloneBundles and ToErrorString log any exception and
 * rethrow it unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Serialization;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// Defines a XDravonix Common Processing Bundle
    /// </summary>
    [Serializable()]
    public class ProcessingBundle : IProcessingBundle
    {
        /// <summary>
        /// Backing field for BundleType, which stores the concrete enum while the property exposes
        /// it as a plain Enum.
        /// </summary>
        private BundleTypes _bundleType;
        private ProcessingStatusTypes _processingStatusType;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessingBundle"/> class.
        /// </summary>
        /// <created>02-21-2008</created>
        public ProcessingBundle()
        {
            // These collections start empty rather than null, because CloneCore and the clone
            // methods add straight into a new instance's lists.
            Exceptions = new List<Exception>();
            RelatedBundles = new List<IProcessingBundle>();
            RelatedKeyFields = new List<IRelatedKeyField>();
            // Defaults to an inactive Smtp so SmtpConnectionType is never null after construction;
            // CloneCore calls Clone on it with no null check.
            SmtpConnectionType = new Models.Smtp
            {
                Active = false
            };
            // Needed for the same reason as SmtpConnectionType: CloneCore calls Layout.Clone
            // without checking for null.
            Layout = new TheMissingLink.Models.Layout();
        }

        #endregion Constructors

        #region IProcessingBundle Interface

        [Description(@"Should the file be processed in eConnect as one batch or independent transactions.")]
        public ProcessingModeTypes BatchMode { get; set; }

        [Description("Common.Descriptor.BundleTypes.  Not really used.  It's for legacy override for customization, (Kofax/Renmetix)")]
        public Enum BundleType
        {
            get { return _bundleType; }
            // The setter unboxes value as BundleTypes, so a null value throws instead of clearing
            // the field.
            set { _bundleType = (BundleTypes)value; }
        }

        public string CompanyDatabase { get; set; }

        [Description("Generally contains the Import Data for the Import Type")]
        public object Data { get; set; }

        [Description(@"Should be the econnect node to be populated for the Data")]
        public string EconnectNode { get; set; }


        [Description(@"Should be the econnect parent node to be populated with if this bundle is a related bundle of the parent bundle.")]
        public string EconnectParentNode { get; set; }

        public IList<Exception> Exceptions { get; set; }

        [Description(@"True if you do not want this bundle Processed for eConnect.")]
        public bool IgnoreThis { get; set; }

        [Description(@"Should be the econnect documentType to host the Data")]
        public EconnectImportTypes ParentEconnectObject { get; set; }

        [Description(@"This is the file that is being processed.  As the file moves, this property should be updated with its current location.")]
        public string ProcessingFile { get; set; }

        [Description(@"The processing folders for this bundle.  Should have full paths for company folders if applicable.")]
        public IProcessingFolders ProcessingFolders { get; set; }

        [Description(@"Add any related data as an IProcessingBundle so the data can be transported as a single bundle of bundles.")]
        public IList<IProcessingBundle> RelatedBundles { get; set; }

        [XDravonixSerialize("RelatedKeyFields")]
        [Description("Store the releated KeyFields for the related fields between the parent and child layout")]
        public IList<IRelatedKeyField> RelatedKeyFields { get; set; }


        [Description(@"Optionally, An import can contain it's own SMTP connection information")]
        public ISmtp SmtpConnectionType { get; set; }

        [XDravonixSerialize("Status")]
        public ProcessingStatusTypes Status
        {
            get { return _processingStatusType; }
            set { _processingStatusType = value; }
        }

        [XDravonixSerialize("User")]
        public string User { get; set; }

        [XDravonixSerialize("Layout")]
        [Description("The Layout that this bundle is created from.  Used for Custom eConnect Types currently.")]
        public ILayout Layout { get; set; }
        #endregion IProcessingBundle Interface
        #region Cloneable
        /// <summary>
        /// Clones a bundle, and all children.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            try
            {
                IProcessingBundle newObj;
                // CloneCore leaves the top-level copy's RelatedBundles empty, and each child is
                // then copied with all its descendants by CloneBundles. For example, a bundle with
                // two children that each have one child yields five new instances in the same tree
                // shape.
                newObj = CloneCore(this);
                Shared.Common.ForEach<IProcessingBundle>(RelatedBundles, (r) =>
                {
                    newObj.RelatedBundles.Add(CloneBundles(r));
                });
                return newObj;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "Clone");
                throw;
            }
        }

        /// <summary>
        /// Clone operation
        /// </summary>
        public IProcessingBundle CloneBundles(IProcessingBundle bundle)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // A null entry anywhere in a RelatedBundles list ends the whole clone with
                // ArgumentNullException. The exception is logged by each CloneBundles level on the
                // way out and again by Clone.
                if (bundle == null)
                {
                    throw new ArgumentNullException("bundle");
                }

                IProcessingBundle bundleCopy = CloneCore(bundle);
                // The recursion is depth-first: each child is fully copied, grandchildren
                // included, before it is added, so the copy keeps the source's child order.
                foreach (IProcessingBundle r in bundle.RelatedBundles)
                {
                    bundleCopy.RelatedBundles.Add(CloneBundles(r));
                }

                return bundleCopy;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "CloneBundles");
                throw;
            }
        }

        /// <summary>
        /// Creates a serialized xml string of all bundles to be used in error logging.
        /// </summary>
        /// <returns></returns>
        public string ToErrorString()
        {
            SeriLogLogging.WriteLine($"{System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                string message = string.Empty;
                // Only a Data payload that is itself a bundle is serialized; for any other Data,
                // including null, the result is an empty string.
                if (Data is IProcessingBundle)
                {
                    message = Serialization.Common.SerializeDravonixSerilizableObject(Data).Root.ToString();
                }
                return message;
                
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e, "ToErrorString");
                throw;
            }
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        /// Performs a deep copy of the bundle.
        /// </summary>
        /// <param name="bundle"></param>
        /// <returns></returns>
        private IProcessingBundle CloneCore(IProcessingBundle bundle)
        {
            if (bundle == null)
            {
                throw new ArgumentNullException("bundle");
            }
            // The copy takes the runtime type of the instance doing the cloning, not the type of
            // the bundle passed in. When Clone is called on a derived bundle, every copy in the
            // tree gets that derived type.
            Type type = this.GetType();
            IProcessingBundle dstObj = (IProcessingBundle)Shared.Common.GetInstance(type);
            // EconnectParentNode, BatchMode and ProcessingFolders are copied from the source
            // bundle; ProcessingFolders is shared by reference.
            dstObj.EconnectParentNode = bundle.EconnectParentNode;
            dstObj.BatchMode = bundle.BatchMode;
            dstObj.ProcessingFolders = bundle.ProcessingFolders;
            // Unlike ProcessingFolders, Data, SmtpConnectionType, Layout and each list entry below
            // go through a Clone call rather than a plain assignment.
            dstObj.BundleType = bundle.BundleType;
            dstObj.CompanyDatabase = bundle.CompanyDatabase;
            dstObj.Data = Shared.Common.Clone<object>(bundle.Data);
            dstObj.ParentEconnectObject = bundle.ParentEconnectObject;
            dstObj.EconnectNode = bundle.EconnectNode;
            dstObj.IgnoreThis = bundle.IgnoreThis;
            dstObj.ProcessingFile = bundle.ProcessingFile;
            dstObj.Status = bundle.Status;
            dstObj.User = bundle.User;
            // Requires the source bundle's SmtpConnectionType and Layout to be non-null, which the
            // constructor ensures unless a caller later sets them to null.
            dstObj.SmtpConnectionType = (ISmtp)bundle.SmtpConnectionType.Clone();
            dstObj.Layout = (ILayout)bundle.Layout.Clone();
            Shared.Common.ForEach<Exception>(bundle.Exceptions, r => dstObj.Exceptions.Add(Shared.Common.Clone<Exception>(r)));
            // RelatedKeyField.Clone assigns its SourceKeyField and DestKeyField by reference, so
            // the copied key-field pairs still share KeyField objects with the source.
            Shared.Common.ForEach<IRelatedKeyField>(bundle.RelatedKeyFields, r => dstObj.RelatedKeyFields.Add((IRelatedKeyField)r.Clone()));
            // RelatedBundles is not copied here; Clone and CloneBundles fill it after this
            // returns.
            return dstObj;
        }
        #endregion Cloneable
    }
}
