namespace OpenProtocolTester.Exceptions
{
    /// <summary>
    /// Thrown by an entry that fails while it runs; the entry does not know its own position, so
    /// the index stays -1 and the running sequence reports the index it executed.
    /// </summary>
    public class EntryExecutionException : EntryException
    {
        public EntryExecutionException(string message)
            : base(-1, message)
        {
        }
    }
}
