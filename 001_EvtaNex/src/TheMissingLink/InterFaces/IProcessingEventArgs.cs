/*
 * Reports the outcome of processing: the status, any exceptions gathered into one
 * AggregateException, the bundles handled, the success and failure folders, and any extra
 * arguments.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    public interface IProcessingEventArgs
    {
        IFolder SuccessFolder { get; set; }
        IFolder FailureFolder { get; set; }

        [System.ComponentModel.Description("TheMissingLink.Service.Common.Descriptor.Enums.ProcessingStatusTypes")]
        EvtaNex.Common.Descriptor.ProcessingStatusTypes Status { get; set; }

        System.AggregateException Exceptions { get; set; }

        IList<IProcessingBundle> Bundles { get; set; }

        object[] Args { get; set; }
    }
}
