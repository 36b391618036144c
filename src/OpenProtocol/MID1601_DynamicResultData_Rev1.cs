/*
 * Declares the MID 1601 revision 1 layout: message numbering, then a one-character FormatType,
 * then a data-field count at ordinal 4 that sizes the VariableData array at ordinal 5.
 */
namespace OpenProtocol
{
    public class MID1601_DynamicResultData_Rev1 : OpMessage
    {
        public MID1601_DynamicResultData_Rev1() : base(1601, 1)
        {
        }
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int TotalNoOfMessages { get; set; }
        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int MessageNo { get; set; }
        [ParseInfo(3, 1, ParseInfoAttribute.ContentType.Integer)]
        public string FormatType { get; set; }
        [ParseInfo(4, 3, ParseInfoAttribute.ContentType.Integer)]
        public string DataFieldCount { get; set; }
        [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
        public VariableData[] DataFields { get; set; }
    }
}
