/*
 * Reader contract with a read-only position, int-returning Peek and Read, and Seek by offset and
 * SeekOrigin.
 */
namespace EvtaNex.InterFaces
{
    public interface IStreamReaderPlus
    {
        // Properties
        long Position { get; }


        // Functions
        int Peek();
        int Read();

        long Seek(long offset, System.IO.SeekOrigin origin);

        string ToString();
    }
}
