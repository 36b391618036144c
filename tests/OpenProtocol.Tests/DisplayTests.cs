/*
 * Checks what a PropertyGrid would show of decoded messages, by asking TypeDescriptor for the same
 * converters and property descriptors the grid uses. One test round-trips MicroTorque messages and
 * compares their one-line summaries. One decodes a frame with a field that cannot be parsed and
 * reads that field's descriptors. One calls the value and unit formatters directly.
 */
using System.ComponentModel;
using System.Text;
using Xunit;

namespace OpenProtocol.Tests
{
    /// <summary>
    /// What the log window's details grid shows of a decoded message.
    /// </summary>
    public class DisplayTests
    {
        /// <summary>
        /// Encodes the message, then looks up the table entry for the message's own MID and
        /// revision. It decodes the bytes as that entry's type, so the result is what the link
        /// would build from the wire.
        /// </summary>
        private static T RoundTrip<T>(T message) where T : OpMessage
        {
            byte[] data = OpMessageFactory.EncodeMessage(message);
            var entry = OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, message.Header.MID, message.Header.Revision);
            return (T)OpMessageFactory.DecodeMessage(data, entry.MessageType);
        }

        /// <summary>
        /// Returns the text of the TypeConverter for the value's type, which is the one-line
        /// summary a grid row shows.
        /// </summary>
        private static string Summary(object value)
        {
            return TypeDescriptor.GetConverter(value).ConvertToString(value);
        }

        [Fact]
        public void HeadersRecordsAndNodesHaveOneLineSummaries()
        {
            var trace = RoundTrip(new MicroTorque.MID0900_TraceCurveData_Rev1()
            {
                TimeStamp = "2026-12-18:10:00:00",
                DataFields = new[] { new VariableData() { ParameterId = 30237, DataType = "90", Unit = 1, Value = "1.5" } },
                ResolutionFields = new[] { new ResolutionData() { FirstIndex = 0, LastIndex = 99, Unit = 200, TimeValue = "0.001" } },
                Samples = new short[] { 10, -10 }
            });
            Assert.Equal("MID 0900 Rev 1", Summary(trace.Header));
            Assert.Equal("30237: 1.5", Summary(trace.DataFields[0]));
            Assert.Equal("0 - 99: 0.001", Summary(trace.ResolutionFields[0]));
            Assert.Equal(new short[] { 10, -10 }, trace.Samples);

            var program = RoundTrip(new MicroTorque.MID2500_TighteningProgramDownload_Rev1()
            {
                NodeType = 1,
                Children = new[]
                {
                    new MicroTorque.PsetParamNode()
                    {
                        NodeType = 2,
                        DataFields = new[] { new MicroTorque.PsetParamData() { ParameterId = MicroTorque.PsetParamIds.TargetTorque, DataType = MicroTorque.ParamDataTypes.ScientificFloat, Unit = MicroTorque.ParamUnitTypes.Nm, StepNo = 1, Value = "1.5E+00" } }
                    }
                }
            });
            Assert.Equal("Node 2: 1 fields, 0 children", Summary(program.Children[0]));
            // The step number, parameter name and value are joined, with "1.5E+00" shown as 1.5
            // and the Nm unit shown as N·m.
            Assert.Equal("S1 TargetTorque: 1.5 N\u00B7m", Summary(program.Children[0].DataFields[0]));
        }

        [Fact]
        public void DecodedFieldsTellTheirBytesAndParseErrors()
        {
            // The frame is 23 characters plus a NUL, the length its first four digits give. After
            // the 20-character header comes "0x7", which is not a number.
            var message = OpMessageFactory.DecodeMessage(Encoding.ASCII.GetBytes("002300180010        0x7\0"), typeof(MID0018_SelectParameterSet_Rev1));
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(message);

            PropertyDescriptor field = properties["ParameterSetId"];
            // A field that failed to parse keeps its byte count, its offsets (20 to 22) and the
            // exception text. It gets "* " before its name, reads "Undefined" and is read-only.
            Assert.StartsWith("Bytes: 3 (20 - 22)\nException: ", field.Description);
            Assert.Equal("* ParameterSetId", field.DisplayName);
            Assert.Equal("Undefined", field.GetValue(message));
            Assert.True(field.IsReadOnly);
            Assert.Equal("[MID0018_SelectParameterSet_Rev1]", properties["Header"].Category);

            PropertyDescriptor mid = TypeDescriptor.GetProperties(((OpMessage)message).Header)["MID"];
            Assert.StartsWith("Bytes: 4 (4 - 7)", mid.Description);

            // A message made in the tester has no parse data: its fields stay editable.
            Assert.False(TypeDescriptor.GetProperties(new MID0018_SelectParameterSet_Rev1())["ParameterSetId"].IsReadOnly);
        }

        [Fact]
        public void ValuesAndUnitsAreShownAsText()
        {
            Assert.Equal("42", MicroTorque.ParamValueToString("0042", MicroTorque.ParamDataTypes.Int));
            Assert.Equal("15", MicroTorque.ParamValueToString("1.5E+01", MicroTorque.ParamDataTypes.ScientificFloat));
            Assert.Equal("abc", MicroTorque.ParamValueToString("abc", MicroTorque.ParamDataTypes.String));
            // A negative text for an unsigned type throws OverflowException rather than giving
            // text. Further down, rpm has no unit text at all.
            Assert.Throws<System.OverflowException>(() => MicroTorque.ParamValueToString("-1", MicroTorque.ParamDataTypes.UInt));
            Assert.Equal("\u00B0", MicroTorque.UnitTypeToString(MicroTorque.ParamUnitTypes.Degrees));
            Assert.Equal("mN\u00B7m", MicroTorque.UnitTypeToString(MicroTorque.ParamUnitTypes.mNm_090));
            Assert.Equal("", MicroTorque.UnitTypeToString(MicroTorque.ParamUnitTypes.rpm));
        }
    }
}
