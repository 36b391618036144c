/*
 * Declares field layouts for MID 1201 revisions 1 and 2 and for MID 1202 revision 1, each as a
 * sequence of ParseInfo-tagged properties. The 1201 messages carry message numbering, a result
 * header, an object list and data fields. The 1202 message carries numbering, a result id, an
 * object id and data fields. In all three, arrays of nested ObjectData or VariableData entries get
 * their length from the count property named by RepeatCountRef.
 */
using System;

namespace OpenProtocol
{
    public class MID1201_OperationResultOverallData_Rev1 : OpMessage
    {
        public MID1201_OperationResultOverallData_Rev1() : base(1201, 1)
        {
        }
        /// <summary>
        /// TotalNoOfMessages and MessageNo open every message in this file, each as a 3-character
        /// integer, which holds at most 999 when sent as decimal digits.
        /// </summary>
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int TotalNoOfMessages { get; set; }
        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int MessageNo { get; set; }
        [ParseInfo(3, 10, ParseInfoAttribute.ContentType.Integer)]
        public int ResultDataId { get; set; }
        [ParseInfo(4, 19, ParseInfoAttribute.ContentType.String)]
        public string Time { get; set; }
        [ParseInfo(5, 1, ParseInfoAttribute.ContentType.Integer)]
        public int ResultStatus { get; set; }
        [ParseInfo(6, 2, ParseInfoAttribute.ContentType.Integer)]
        public int OperationType { get; set; }
        [ParseInfo(7, 3, ParseInfoAttribute.ContentType.Integer)]
        public int ObjectCount { get; set; }
        /// <summary>
        /// ObjectList takes its length from ObjectCount at ordinal 7, the property just above it.
        /// </summary>
        [ParseInfo(8, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 7)]
        public ObjectData[] ObjectList { get; set; }
        [ParseInfo(9, 3, ParseInfoAttribute.ContentType.Integer)]
        public string DataFieldCount { get; set; }
        [ParseInfo(10, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 9)]
        public VariableData[] DataFields { get; set; }
    }

    public class MID1201_OperationResultOverallData_Rev2 : OpMessage
    {
        public MID1201_OperationResultOverallData_Rev2() : base(1201, 2)
        {
        }
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int TotalNoOfMessages { get; set; }
        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int MessageNo { get; set; }
        [ParseInfo(3, 10, ParseInfoAttribute.ContentType.Integer)]
        public int ResultDataId { get; set; }
        [ParseInfo(4, 19, ParseInfoAttribute.ContentType.String)]
        public string Time { get; set; }
        [ParseInfo(5, 1, ParseInfoAttribute.ContentType.Integer)]
        public int ResultStatus { get; set; }
        [ParseInfo(6, 2, ParseInfoAttribute.ContentType.Integer)]
        public int OperationType { get; set; }
        /// <summary>
        /// Revision 2 inserts RequestMID at ordinal 7, which shifts every later ordinal by one. Its
        /// RepeatCountRef values are therefore 8 and 10, where revision 1 uses 7 and 9. Copying a
        /// field between the revisions means adjusting both its ordinal and any reference to it.
        /// </summary>
        [ParseInfo(7, 4, ParseInfoAttribute.ContentType.Integer)]
        public int RequestMID { get; set; }
        [ParseInfo(8, 3, ParseInfoAttribute.ContentType.Integer)]
        public int ObjectCount { get; set; }
        [ParseInfo(9, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 8)]
        public ObjectData[] ObjectList { get; set; }
        [ParseInfo(10, 3, ParseInfoAttribute.ContentType.Integer)]
        public string DataFieldCount { get; set; }
        [ParseInfo(11, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 10)]
        public VariableData[] DataFields { get; set; }
    }

    public class MID1202_OperationResultObjectData_Rev1 : OpMessage
    {
        public MID1202_OperationResultObjectData_Rev1() : base(1202, 1)
        {
        }
        /// <summary>
        /// This message has the same numbering header as MID 1201, followed by a 10-wide
        /// ResultDataId and a 4-wide ObjectId, both read as text.
        /// </summary>
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int TotalNoOfMessages { get; set; }
        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int MessageNo { get; set; }
        [ParseInfo(3, 10, ParseInfoAttribute.ContentType.String)]
        public string ResultDataId { get; set; }
        [ParseInfo(4, 4, ParseInfoAttribute.ContentType.String)]
        public string ObjectId { get; set; }
        [ParseInfo(5, 3, ParseInfoAttribute.ContentType.Integer)]
        public string DataFieldCount { get; set; }
        /// <summary>
        /// RepeatCountRef = 5 names DataFieldCount, the property just above.
        /// </summary>
        [ParseInfo(6, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 5)]
        public VariableData[] DataFields { get; set; }
    }
}
