/*
 * Checks OpMessageFactory against fixed ASCII frames. Each frame is a 20-character header
 * (four-digit length, four-digit MID, three-digit revision, then fixed characters), followed by
 * the body and a NUL. Each test encodes and compares the frame character by character, then
 * decodes it back or looks up message classes by protocol type and revision.
 */
using System.Text;
using Xunit;

namespace OpenProtocol.Tests
{
    public class MessageFactoryTests
    {
        /// <summary>
        /// ASCII decoding keeps the trailing NUL as a character, so expected strings end in \0.
        /// </summary>
        private static string Text(byte[] data)
        {
            return Encoding.ASCII.GetString(data);
        }

        [Fact]
        public void EncodesAndDecodesAMessage()
        {
            byte[] data = OpMessageFactory.EncodeMessage(new MID0018_SelectParameterSet_Rev1() { ParameterSetId = 7 });
            // Length 0023 is the 20-character header plus the id 007. The NUL is sent but not
            // counted, so the frame is 24 bytes.
            Assert.Equal("002300180010        007\0", Text(data));

            var message = (MID0018_SelectParameterSet_Rev1)OpMessageFactory.DecodeMessage(data, typeof(MID0018_SelectParameterSet_Rev1));
            Assert.Equal(18, message.Header.MID);
            Assert.Equal(23, message.Header.Length);
            Assert.Equal(7, message.ParameterSetId);

            // Revision 1 of MID 0038 carries a two-digit job id.
            Assert.Equal("002200380010        05\0", Text(OpMessageFactory.EncodeMessage(new MID0038_SelectJob_Rev1() { JobId = 5 })));
        }

        [Fact]
        public void FindsMessageClassesByMidAndRevision()
        {
            // MID 30 revision 2 resolves to one class under both protocol types, while MID 221
            // gets a MicroTorque class only under that type.
            Assert.Equal(typeof(MID0030_JobIdRequest_Rev2), OpMessageFactory.GetMessageTableEntry(OpenProtocolType.Generic, 30, 2).MessageType);
            Assert.Equal(typeof(MID0030_JobIdRequest_Rev2), OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, 30, 2).MessageType);
            Assert.Equal(typeof(MicroTorque.MID0221_DigitalInputFunction_Rev1), OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, 221, 1).MessageType);
            Assert.Equal(typeof(MID0221_DigitalInputFunction_Rev1), OpMessageFactory.GetMessageTableEntry(OpenProtocolType.Generic, 221, 1).MessageType);

            // Revision 0 (blank in the header) means revision 1.
            Assert.Equal(typeof(MID0005_ApplicationAck_Rev1), OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, 5, 0).MessageType);
            // Missing pairs return null rather than throwing.
            Assert.Null(OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, 30, 1));
            Assert.Null(OpMessageFactory.GetMessageTableEntry(OpenProtocolType.Generic, 1234, 1));

            byte[] data = OpMessageFactory.EncodeMessage(new MID0030_JobIdRequest_Rev2());
            // An empty body leaves length 0020, the header alone, with revision 002.
            Assert.Equal("002000300020        \0", Text(data));
        }

        [Fact]
        public void LengthAndRepeatCountFieldsFollowTheirData()
        {
            byte[] subscribe = OpMessageFactory.EncodeMessage(new MID0008_ApplicationDataMessageSubscribe_Rev1() { SubscriptionMID = 221, WantedRevision = 1, ExtraData = "50" });
            // The body is MID 0221, revision 001, then 02 as the length of ExtraData and 50
            // itself: 20+4+3+2+2 = 31. Decoding reads that length to split off ExtraData.
            Assert.Equal("003100080010        02210010250\0", Text(subscribe));
            var decoded = (MID0008_ApplicationDataMessageSubscribe_Rev1)OpMessageFactory.DecodeMessage(subscribe, typeof(MID0008_ApplicationDataMessageSubscribe_Rev1));
            Assert.Equal("50", decoded.ExtraData);

            byte[] reply = OpMessageFactory.EncodeMessage(new MID0011_ParameterSetIdReply_Rev1() { PsetIdList = new[] { 1, 2, 10 } });
            // The count 003 precedes the ids 001, 002 and 010: 20+3+9 = 32.
            Assert.Equal("003200110010        003001002010\0", Text(reply));
            var psets = (MID0011_ParameterSetIdReply_Rev1)OpMessageFactory.DecodeMessage(reply, typeof(MID0011_ParameterSetIdReply_Rev1));
            Assert.Equal(new[] { 1, 2, 10 }, psets.PsetIdList);
        }

        [Fact]
        public void DecodeErrorsAreKeptPerFieldOrThrownForShortData()
        {
            byte[] data = Encoding.ASCII.GetBytes("002300180010        0x7\0");
            // A non-numeric id does not stop decoding. The header is still parsed, and the error
            // is kept on field 1.
            var message = (MID0018_SelectParameterSet_Rev1)OpMessageFactory.DecodeMessage(data, typeof(MID0018_SelectParameterSet_Rev1));
            Assert.Equal(18, message.Header.MID);
            Assert.Contains("got '0x7'", message.GetParseDataByFieldId(1).ParseException.Message);

            // These 21 bytes hold only the header and one digit, so decoding throws instead.
            Assert.Throws<System.IndexOutOfRangeException>(() => OpMessageFactory.DecodeMessage(Encoding.ASCII.GetBytes("002300180010        0"), typeof(MID0018_SelectParameterSet_Rev1)));
        }
    }
}
