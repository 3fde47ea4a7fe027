/*
 * Event payload for a processing run, carrying success and failure folders, a status, collected
 * exceptions, processing bundles and untyped arguments. The constructor fills the folders, the
 * exceptions and the bundle list, and leaves Status at its enum default and Args null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using EvtaNex.TheMissingLink.Exceptions;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;

using DescriptorEnums = EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.EventArgz
{
    public class ProcessingEventArgs : EventArgs, IProcessingEventArgs
    {
        #region ** Constructors **
        public ProcessingEventArgs()
        {
            this.SuccessFolder = new Folder();
            this.FailureFolder = new Folder();

            // An AggregateException's inner exception list is read-only, so recording errors means
            // assigning a new one to this property.
            this.Exceptions = new AggregateException();
            Bundles = new List<IProcessingBundle>();
        }
        #endregion
        #region ** Properties **
        public IFolder SuccessFolder { get; set; }

        public IFolder FailureFolder { get; set; }

        [Description("TheMissingLink.Service.Common.Descriptor.Enums.ProcessingStatusTypes")]
        public DescriptorEnums.ProcessingStatusTypes Status { get; set; }

        public AggregateException Exceptions { get; set; }

        public IList<IProcessingBundle> Bundles { get; set; }

        public object[] Args { get; set; }
        #endregion
    }
}
