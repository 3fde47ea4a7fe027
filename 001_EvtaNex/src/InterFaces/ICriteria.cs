using System;
using EvtaNex.ConfigProcessing;

namespace EvtaNex.InterFaces
{
    /// <summary>
    ///  Interface Class for Screen display and validation.
    /// </summary>
    public interface ICriteria : ICloneable
    {
        /// <summary>
        ///  XML Connectivity.
        /// </summary>
        IConfigData ConfigData { get; set; }
        
        /// <summary>
        ///  Valid DRAVONIX security connection class object.
        /// </summary>
        IConnection ConnClass { get; set; }

        /// <summary>
        ///  Are we debugging?  if so turn on logging.
        /// </summary>
        bool Debug { get; set; }
        
        /// <summary>
        /// Name to use for debug filename
        /// </summary>
        string DebugFileName { get; set; }
        
        /// <summary>
        /// IClonable Members
        /// </summary>
        /// <returns></returns>
        object Clone();

        /// <summary>
        /// Logging Property
        /// </summary>
        /// <returns></returns>
        string ToString();
    }
}
