/*
 * Declares layouts for MID 2201 and MID 2202, both revision 1. MID 2201 repeats the field sequence
 * and widths of MID 1201 revision 2, including RequestMID at ordinal 7. MID 2202 repeats those of
 * MID 1202 revision 1. Only the arguments passed to the base constructor tell each pair apart.
 */
using System;

namespace OpenProtocol
{
    public class MID2201_MeasurementResultOverallData_Rev1 : OpMessage
    {
        public MID2201_MeasurementResultOverallData_Rev1() : base(2201, 1)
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
        /// RequestMID, 4 wide, comes before ObjectCount, so ObjectList and DataFields use
        /// RepeatCountRef 8 and 10. Both references must move if a field is inserted above them.
        /// </summary>
        [ParseInfo(7, 4, ParseInfoAttribute.ContentType.Integer)]
        public int RequestMID { get; set; }
        [ParseInfo(8, 3, ParseInfoAttribute.ContentType.Integer)]
        public int ObjectCount { get; set; }
        [ParseInfo(9, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 8)]
        public ObjectData[] ObjectList { get; set; }
        [ParseInfo(10, 3, ParseInfoAttribute.ContentType.Integer)]
        public string DataFieldCount { get; set; }
        /// <summary>
        /// DataFieldCount at ordinal 10 sizes this array through RepeatCountRef = 10.
        /// </summary>
        [ParseInfo(11, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 10)]
        public VariableData[] DataFields { get; set; }
    }

    public class MID2202_MeasurementResultObjectData_Rev1 : OpMessage
    {
        public MID2202_MeasurementResultObjectData_Rev1() : base(2202, 1)
        {
        }
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int TotalNoOfMessages { get; set; }
        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int MessageNo { get; set; }
        [ParseInfo(3, 10, ParseInfoAttribute.ContentType.String)]
        public string ResultDataId { get; set; }
        /// <summary>
        /// With a single 4-wide ObjectId per message, each 2202 message carries the data fields of
        /// one object, identified alongside ResultDataId.
        /// </summary>
        [ParseInfo(4, 4, ParseInfoAttribute.ContentType.String)]
        public string ObjectId { get; set; }
        [ParseInfo(5, 3, ParseInfoAttribute.ContentType.Integer)]
        public string DataFieldCount { get; set; }
        [ParseInfo(6, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 5)]
        public VariableData[] DataFields { get; set; }
    }
}
