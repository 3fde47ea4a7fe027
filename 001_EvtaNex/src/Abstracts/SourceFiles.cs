/*
 * Base holder for three string-keyed maps of sources, instructions and constants, each created
 * empty so callers can add entries straight away; ToString hands the object to a shared helper
 * that formats its properties.
 */
using System;
using System.Collections.Generic;

using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.InterFaces;
using EvtaNex.Shared;
using IInstructions = EvtaNex.InterFaces.IInstructions;

namespace EvtaNex.Abstracts
{
    abstract public class SourceFiles : ISourceFiles
    {
        /// <summary>
        /// Keys use the default case-sensitive comparer.
        /// </summary>
        public Dictionary<String, String> Sources { get; set; }

        public Dictionary<String, IInstructions> Instructions { get; set; }

        public Dictionary<String, String> Constants { get; set; }

        public SourceFiles()
        {
            Sources = new Dictionary<String, String>();
            Instructions = new Dictionary<String, IInstructions>();
            Constants = new Dictionary<String, String>();
        }

        public override String ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
