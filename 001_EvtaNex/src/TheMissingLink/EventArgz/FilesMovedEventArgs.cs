/*
 * Event payload naming the moved files as a string array, plus an untyped Data slot.
 */
using System;
using System.Collections.Generic;

using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.EventArgz
{
    public class FilesMovedEventArgs : EventArgs, IFilesMovedEventArgs
    {
        #region ** Constructor **
        public FilesMovedEventArgs()
        {
            // Data is typed object, so a handler must cast it back to a dictionary before adding
            // entries; FilesMoved stays null until set.
            this.Data = new Dictionary<string, object>();
        }

        #endregion
        #region ** Properties **
        public string[] FilesMoved { get; set; }

        public object Data { get; set; } 
        #endregion
    }
}
