/*
 * Declares identical layouts for MID 2500 and MID 2501, revision 1: a node type, then a counted
 * VariableData array, then a counted array of ParamNode children. Only the MID passed to the base
 * constructor distinguishes the two.
 */
namespace OpenProtocol
{
    public class MID2500_TighteningProgramDownload_Rev1 : OpMessage
    {
        public MID2500_TighteningProgramDownload_Rev1() : base(2500, 1)
        {
        }
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int NodeType { get; set; }
        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int DataFieldCount { get; set; }
        [ParseInfo(3, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 2)]
        public VariableData[] DataFields { get; set; }
        /// <summary>
        /// ChildCount is 2 wide, narrower than the 3-wide DataFieldCount, so it holds at most 99
        /// when sent as decimal digits. The Children array below refers back to it through
        /// RepeatCountRef = 4.
        /// </summary>
        [ParseInfo(4, 2, ParseInfoAttribute.ContentType.Integer)]
        public int ChildCount { get; set; }
        [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
        public ParamNode[] Children { get; set; }
    }

    public class MID2501_TighteningProgramUpload_Rev1 : OpMessage
    {
        public MID2501_TighteningProgramUpload_Rev1() : base(2501, 1)
        {
        }
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int NodeType { get; set; }
        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int DataFieldCount { get; set; }
        [ParseInfo(3, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 2)]
        public VariableData[] DataFields { get; set; }
        [ParseInfo(4, 2, ParseInfoAttribute.ContentType.Integer)]
        public int ChildCount { get; set; }
        [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
        public ParamNode[] Children { get; set; }
    }
}
