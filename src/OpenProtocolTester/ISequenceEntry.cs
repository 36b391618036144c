/*
 * Separates what every entry shows (text, comment, kind) from what executable entries add:
 * Timeout, Setup and Execute.
 */
namespace OpenProtocolTester
{
    public enum SequenceEntryTypes
    {
        Label,
        Instruction,
        Branch,
        Comment
    }

    public interface IExecutableSequenceEntry
    {
        long Timeout { get; }
        void Setup();
        bool Execute(Sequence sequence);
    }
    
    public interface ISequenceEntry
    {
        string Content { get; }
        string Comment { get; }
        SequenceEntryTypes EntryType { get; }
    }
}
