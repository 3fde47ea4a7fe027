/*
 * Extends IProcessingFile with an Add taking one file's settings, and with a ShallowCopy that
 * hides the base one to return this type.
 */
using EvtaNex.Common.Descriptor;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IProcessingMainFile : IProcessingFile
    {
        void Add(string fileName, string layoutName, bool hasHeader, bool recordAreUnique, bool sortRecordFirst, DelimiterTypes delimiter);

        new IProcessingMainFile ShallowCopy();
    }
}
