/*
 * Contract for the component that turns eConnect objects into documents. It is initialised with
 * configuration, processes a bundle of two-dimensional object arrays and can switch database.
 * Events report status, XSD validation issues, created documents and errored documents.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Xml.Schema;
    
    using EvtaNex.TheMissingLink.EventArgz;

    public interface IEconnectProcessorController : IDisposable
    {
        event EventHandler<EvtaNex.TheMissingLink.EventArgz.ProcessingEventArgs> EconnectProcessingStatus;

        event ValidationEventHandler XsdValidationHandler;

        event EventHandler<EvtaNex.TheMissingLink.EventArgz.EconnectDocumentArgs> DocumentCreated;

        event EventHandler<EvtaNex.TheMissingLink.EventArgz.EconnectDocumentErrorArgs> DocumentErrored;

        IConfigData ConfigData { get; set; }

        void Init( IConfigData configData );

        void ProcessEconnectBundle( IEnumerable<Object[,]> eConnectObjects, object[] args );

        void ChangeDatabase( string dbID );
    }
}
