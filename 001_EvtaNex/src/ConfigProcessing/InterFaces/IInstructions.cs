/*
 * Declares one import instruction: its import type, an int delimiter code, a header flag and a
 * layout name, plus ToString for logging.
 */
using EvtaNex.Common.Descriptor;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IInstructions
    {
        EconnectImportTypes InstructionType { get; set; }

        int Delimiter { get; set; }

        bool HeaderIncluded { get; set; }

        string LayoutName { get; set; }

        string ToString();
    }
}
