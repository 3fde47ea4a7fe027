/*
 * Line-reading stream contract with a one-byte Peek and a settable EndOfStream; Dispose is a plain
 * member, since IDisposable is not extended.
 */
using System.Text;

namespace EzBankRec.Common.Interfaces
{
    public interface IOfxStreamReader
    {
        bool EndOfStream { get; set; }
        byte Peek { get;}
        StringBuilder CleanOutput(StringBuilder output);
        void Dispose();
        string ReadLine();
        string ToString();
    }
}
