namespace EvtaNex.ConfigProcessing
{
    /// <summary>
    /// The Client and Version pair read from a Config element.
    /// </summary>
    internal class q<T1, T2>
    {
        public T1 client;
        public T2 version;

        public q(T1 client, T2 version)
        {
            this.client = client;
            this.version = version;
        }
    }
}
