/*
 * Three string-keyed dictionaries, for constants, named IInstructions and sources, plus a ToString
 * declaration.
 */
using System.Collections.Generic;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.ConfigProcessing;
using EvtaNex.Common;

namespace EvtaNex.InterFaces
{
    public interface ISourceFiles
    {
        // Properties
        Dictionary<string, string> Constants { get; set; }
        Dictionary<string, IInstructions> Instructions { get; set; }
        Dictionary<string, string> Sources { get; set; }

        string ToString();
    }
}
