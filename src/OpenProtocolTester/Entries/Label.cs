/*
 * A non-executable sequence entry that marks a position by a string ID.
 */
namespace OpenProtocolTester.Entries
{
    public class Label : SequenceEntry
    {
        public string ID { get; set; }

        public override string Content
        {
            get { return string.Format("Label: {0}", ID); }
        }

        public override SequenceEntryTypes EntryType
        {
            get { return SequenceEntryTypes.Label; }
        }

        public Label()
        {
            // A non-empty default so a freshly added label shows a readable ID.
            ID = "LABEL_ID";
        }
    }
}
