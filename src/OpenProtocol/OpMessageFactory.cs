/*
 * Converts OpMessage objects to and from byte frames by reflecting over their ParseInfo
 * attributes, and maps MID and revision pairs to message classes. A receiver can look up the class
 * with GetMessageTableEntry and then call DecodeMessage, which instantiates it and lets
 * DecodeProperties walk the properties in FieldId order, recursing into nested messages and
 * arrays. EncodeMessage runs EncodeProperties into a working buffer, trims the buffer, appends a
 * zero terminator unless the message has a binary block, and stamps the total length at the front.
 * Within one object, the position and width of each integer field are kept as OpParseMetaData so
 * that later arrays and variable-width fields can read, or back-fill, their counts and lengths
 * there. For that reason, referenced fields must come earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace OpenProtocol
{
    public static class OpMessageFactory
    {
        /// <summary>
        /// Each row of a message table links one MID and revision pair to the class that describes
        /// that message's layout.
        /// </summary>
        public class OpMessageTableEntry : IComparable<OpMessageTableEntry>
        {
            public int MID;
            public int Revision;
            public Type MessageType;

            public int CompareTo(OpMessageTableEntry other)
            {
                if (other == null)
                    return 1;

                if (MID == other.MID && Revision == other.Revision)
                    return 0;

                // Ordering is by MID, then by Revision. For example, (30,2) against (30,1) gives
                // 1, (31,1) against (30,2) gives 1, equal pairs give 0, and any entry compares
                // greater than null.
                if (MID > other.MID || (MID == other.MID && Revision > other.Revision))
                    return 1;

                return -1;
            }

            public override string ToString()
            {
                return MessageType.Name;
            }

        }

        // table for low level OP messages
        public static readonly OpMessageTableEntry[] GenericMessageTable = new OpMessageTableEntry[]
        {
            #region Table 2.1 Communication Commands
            new OpMessageTableEntry { MID = 1, Revision = 6, MessageType = typeof(MID0001_CommunicationStart_Rev6) },
            new OpMessageTableEntry { MID = 2, Revision = 6, MessageType = typeof(MID0002_CommunicationStartAck_Rev6) },
            new OpMessageTableEntry { MID = 3, Revision = 1, MessageType = typeof(MID0003_CommunicationStop_Rev1) },
            new OpMessageTableEntry { MID = 4, Revision = 1, MessageType = typeof(MID0004_ApplicationNack_Rev1) },
            new OpMessageTableEntry { MID = 5, Revision = 1, MessageType = typeof(MID0005_ApplicationAck_Rev1) },
            new OpMessageTableEntry { MID = 6, Revision = 1, MessageType = typeof(MID0006_ApplicationDataMessageRequest_Rev1) },
            new OpMessageTableEntry { MID = 8, Revision = 1, MessageType = typeof(MID0008_ApplicationDataMessageSubscribe_Rev1) },
            new OpMessageTableEntry { MID = 9, Revision = 1, MessageType = typeof(MID0009_ApplicationDataMessageUnsubscribe_Rev1) },
            #endregion
            #region Table 2.2 Parameter Set Selection
            new OpMessageTableEntry { MID = 10, Revision = 1, MessageType = typeof(MID0010_ParameterSetIdRequest_Rev1) },
            new OpMessageTableEntry { MID = 11, Revision = 1, MessageType = typeof(MID0011_ParameterSetIdReply_Rev1) },
            new OpMessageTableEntry { MID = 15, Revision = 1, MessageType = typeof(MID0015_ParameterSetSelected_Rev1) },
            new OpMessageTableEntry { MID = 18, Revision = 1, MessageType = typeof(MID0018_SelectParameterSet_Rev1) },
            #endregion
            #region Table 2.3 Job Selection
            new OpMessageTableEntry { MID = 30, Revision = 1, MessageType = typeof(MID0030_JobIdRequest_Rev1) },
            new OpMessageTableEntry { MID = 30, Revision = 2, MessageType = typeof(MID0030_JobIdRequest_Rev2) },
            new OpMessageTableEntry { MID = 31, Revision = 1, MessageType = typeof(MID0031_JobIdReply_Rev1) },
            new OpMessageTableEntry { MID = 31, Revision = 2, MessageType = typeof(MID0031_JobIdReply_Rev2) },
            new OpMessageTableEntry { MID = 35, Revision = 1, MessageType = typeof(MID0035_JobInfo_Rev1) },
            new OpMessageTableEntry { MID = 35, Revision = 2, MessageType = typeof(MID0035_JobInfo_Rev2) },
            new OpMessageTableEntry { MID = 38, Revision = 1, MessageType = typeof(MID0038_SelectJob_Rev1) },
            #endregion
            #region Table 2.4 Tool Data
            new OpMessageTableEntry { MID = 40, Revision = 5, MessageType = typeof(MID0040_ToolDataRequest_Rev5) },
            new OpMessageTableEntry { MID = 41, Revision = 5, MessageType = typeof(MID0041_ToolDataReply_Rev5) },
            new OpMessageTableEntry { MID = 67, Revision = 1, MessageType = typeof(MID0067_TighteningResultList_Rev1) },
            #endregion
            #region Table 2.5 Alarms
            new OpMessageTableEntry { MID = 71, Revision = 2, MessageType = typeof(MID0071_Alarm_Rev2) },
            new OpMessageTableEntry { MID = 71, Revision = 3, MessageType = typeof(MID0071_Alarm_Rev3) },
            new OpMessageTableEntry { MID = 74, Revision = 1, MessageType = typeof(MID0074_AlarmAcknowledgedOnController_Rev1) },
            new OpMessageTableEntry { MID = 74, Revision = 2, MessageType = typeof(MID0074_AlarmAcknowledgedOnController_Rev2) },
            new OpMessageTableEntry { MID = 76, Revision = 2, MessageType = typeof(MID0076_AlarmStatus_Rev2) },
            new OpMessageTableEntry { MID = 78, Revision = 1, MessageType = typeof(MID0078_AcknowledgeAlarm_Rev1) },
            #endregion
            #region Table 2.6 Time
            new OpMessageTableEntry { MID = 80, Revision = 1, MessageType = typeof(MID0080_ReadTimeRequest_Rev1) },
            new OpMessageTableEntry { MID = 81, Revision = 1, MessageType = typeof(MID0081_ReadTimeReply_Rev1) },
            new OpMessageTableEntry { MID = 82, Revision = 1, MessageType = typeof(MID0082_SetTime_Rev1) },
            #endregion
            #region Table 2.7 Identifier
            new OpMessageTableEntry { MID = 150, Revision = 1, MessageType = typeof(MID0150_IdentifierDownloadRequest_Rev1) },
            #endregion
            #region Table 2.8 Input/Output
            new OpMessageTableEntry { MID = 200, Revision = 1, MessageType = typeof(MID0200_SetExternallyMonitoredRelays_Rev1) },
            new OpMessageTableEntry { MID = 211, Revision = 1, MessageType = typeof(MID0211_StatusExternallyMonitoredInputs_Rev1) },
            new OpMessageTableEntry { MID = 215, Revision = 2, MessageType = typeof(MID0215_IOStateReply_Rev2) },
            new OpMessageTableEntry { MID = 221, Revision = 1, MessageType = typeof(MID0221_DigitalInputFunction_Rev1) },
            new OpMessageTableEntry { MID = 224, Revision = 1, MessageType = typeof(MID0224_SetDigitalInputFunction_Rev1) },
            new OpMessageTableEntry { MID = 225, Revision = 1, MessageType = typeof(MID0225_ResetDigitalInputFunction_Rev1) },
            #endregion
            #region Table 3.3 Transducer data (streaming)
            new OpMessageTableEntry { MID = 900, Revision = 1, MessageType = typeof(MID0900_TraceCurveData_Rev1) },
            new OpMessageTableEntry { MID = 900, Revision = 2, MessageType = typeof(MID0900_TraceCurveData_Rev2) },
            new OpMessageTableEntry { MID = 901, Revision = 1, MessageType = typeof(MID0901_TracePlotParameters_Rev1) },
            new OpMessageTableEntry { MID = 901, Revision = 2, MessageType = typeof(MID0901_TracePlotParameters_Rev2) },
            #endregion
            #region Table 4.1 Transducer data (non-streaming)
            new OpMessageTableEntry { MID = 1201, Revision = 1, MessageType = typeof(MID1201_OperationResultOverallData_Rev1) },
            new OpMessageTableEntry { MID = 1201, Revision = 2, MessageType = typeof(MID1201_OperationResultOverallData_Rev2) },
            new OpMessageTableEntry { MID = 1202, Revision = 1, MessageType = typeof(MID1202_OperationResultObjectData_Rev1) },
            #endregion
            #region Table 4.2 Barcode
            new OpMessageTableEntry { MID = 1601, Revision = 1, MessageType = typeof(MID1601_DynamicResultData_Rev1) },
            #endregion
            #region Table 4.3 Measurement Data
            new OpMessageTableEntry { MID = 2201, Revision = 1, MessageType = typeof(MID2201_MeasurementResultOverallData_Rev1) },
            new OpMessageTableEntry { MID = 2202, Revision = 1, MessageType = typeof(MID2202_MeasurementResultObjectData_Rev1) },
            #endregion
            #region Table 5.2 Download/Upload
            new OpMessageTableEntry { MID = 2500, Revision = 1, MessageType = typeof(MID2500_TighteningProgramDownload_Rev1) },
            new OpMessageTableEntry { MID = 2501, Revision = 1, MessageType = typeof(MID2501_TighteningProgramUpload_Rev1) },
            #endregion
            #region Table S.1 Keep alive
            new OpMessageTableEntry { MID = 9999, Revision = 1, MessageType = typeof(MID9999_KeepAlive_Rev1) },
            #endregion
        };

        public static OpMessageTableEntry GetMessageTableEntry(OpenProtocolType opType, int mid, int revision)
        {
            OpMessageTableEntry found = null;
            // A revision of 0 or below is looked up as revision 1.
            revision = Math.Max(revision, 1);

            switch (opType)
            {
                case OpenProtocolType.Generic:
                    // Only an exact MID and revision match is accepted; there is no fallback to a
                    // nearby revision. An absent pair, or a protocol type that no case handles,
                    // returns null.
                    found = Array.Find(GenericMessageTable, x => (x.MID == mid && x.Revision == revision));
                    break;

                case OpenProtocolType.MicroTorque:
                    // The MicroTorque table is searched under the same exact-match rule.
                    found = Array.Find(MicroTorque.MessageTable, x => (x.MID == mid && x.Revision == revision));
                    break;
            }

            return found;
        }

        public static byte[] EncodeMessage(OpMessage message)
        {
            // The encoded message has to fit within this fixed 10000-byte working buffer.
            byte[] msgBuf = new byte[10000];
            // The returned index is positive for a text-only message and negated when a binary
            // block was written, which tells the two trimming branches apart.
            int length = EncodeProperties(message, ref msgBuf, 0);

            if (length > 0)
            {
                // Text-only frames get one zero byte after the counted bytes, so the buffer keeps
                // length + 1 bytes. On decode, a field with neither a width nor a length reference
                // stops one byte short of the end to skip this terminator.
                msgBuf[length] = 0;
                Array.Resize(ref msgBuf, length + 1);
            }
            else
            {
                // A binary block can contain zero bytes anywhere, so no terminator is added; the
                // buffer is cut to the absolute end index.
                length = Math.Abs(length);
                Array.Resize(ref msgBuf, length);
            }
            // The count excludes the terminator and overwrites the header's Length field, which
            // relies on the header sitting at offset 0. For example, 57 bytes becomes "0057".
            Encoding.ASCII.GetBytes(length.ToString().PadLeft(4, '0'), 0, 4, msgBuf, 0);

            return msgBuf;
        }

        public static OpMessage DecodeMessage(byte[] dataBuf, Type messageType, out int parsedBytes)
        {
            // The type needs a public parameterless constructor and must derive from OpMessage,
            // otherwise the cast below fails.
            object message = Activator.CreateInstance(messageType);
            // parsedBytes is the index just past the last byte consumed by the top-level field
            // walk.
            parsedBytes = DecodeProperties(dataBuf, 0, ref message);
            return (OpMessage)message;
        }
        public static OpMessage DecodeMessage(byte[] dataBuf, Type messageType)
        {
            int parsedBytes;
            return DecodeMessage(dataBuf, messageType, out parsedBytes);
        }

        private static int EncodePropertyValue(object value, ParseInfoAttribute parseInfo, ref byte[] dataBuf, int bytePos)
        {
            string paramIdStr;

            // Parameterized fields start with their FieldId as two digits inside the declared
            // width, so FieldId 3 gives the prefix "03".
            if (parseInfo.Content == ParseInfoAttribute.ContentType.ParameterizedInteger
                || parseInfo.Content == ParseInfoAttribute.ContentType.ParameterizedString)
                paramIdStr = string.Format("{0:D2}", parseInfo.FieldId);
            else
                paramIdStr = string.Empty;

            // A null value is encoded as an empty string, which the padding below turns into
            // spaces.
            if (value == null)
                value = string.Empty;

            string valueStr;

            // Only strings, ints, and enums on integer fields are accepted; any other runtime type
            // throws.
            if (value.GetType() == typeof(string))
            {
                valueStr = (string)value;
            }
            else if (value.GetType() == typeof(int))
            {
                valueStr = ((int)value).ToString();
            }
            else if (value.GetType().IsEnum
                && (parseInfo.Content == ParseInfoAttribute.ContentType.Integer || parseInfo.Content == ParseInfoAttribute.ContentType.ParameterizedInteger))
            {
                valueStr = ((int)value).ToString();
            }
            else
            {
                throw new InvalidOperationException("Invalid property type: " + value.GetType());
            }

            int length = parseInfo.Length;

            if (length > 0)
            {
                if (valueStr.Length > 0
                    && (parseInfo.Content == ParseInfoAttribute.ContentType.Integer || parseInfo.Content == ParseInfoAttribute.ContentType.ParameterizedInteger))
                {
                    // Non-empty integers are zero-padded on the left to the width minus the
                    // prefix. For example, MID 1 in 4 bytes becomes "0001", and
                    // ParameterizedInteger 42 with FieldId 3 in 6 bytes becomes "03" + "0042".
                    valueStr = valueStr.PadLeft(length - paramIdStr.Length, '0');
                }
                else
                {
                    // Strings and empty integers are space-padded on the right. Neither kind of
                    // padding shortens a value that is too long; that is handled by the byte cut
                    // below.
                    valueStr = valueStr.PadRight(length - paramIdStr.Length);
                }
            }

            // handle multi-byte character strings while preserving the number of bytes specified
            byte[] fieldBuf = Encoding.UTF8.GetBytes(paramIdStr + valueStr);
            // A field without a fixed width writes its whole UTF-8 encoding.
            if (length <= 0)
                length = fieldBuf.Length;

            // When the cut at the declared width would land on a UTF-8 continuation byte
            // (10xxxxxx), the width steps back to that character's lead byte, so the partial
            // character is dropped. For example, "aé" (61 C3 A9) in width 2 writes only "a" and
            // returns 1, which is below the declared width.
            if (length < fieldBuf.Length && (fieldBuf[length] & 0xc0) == 0x80)
            {
                // Handle multi-byte character checking
                while (length > 0)
                {
                    if ((fieldBuf[--length] & 0xc0) != 0x80)
                        break;
                }
            }

            // Only the bytes counted in length are copied, and that count is returned for the
            // caller to advance its position.
            Array.Copy(fieldBuf, 0, dataBuf, bytePos, length);

            return length;
        }

        private static int EncodeProperties(object container, ref byte[] dataBuf, int index)
        {
            // The metadata list is local to this call, so count and length references resolve only
            // among fields of the same object.
            List<OpParseMetaData> parseMetaData = new List<OpParseMetaData>();
            int curIndex = index;
            bool binaryBlockMode = false;

            // A null nested object or array element contributes no bytes.
            if (container == null)
                return curIndex;

            // Properties are sorted by FieldId to give wire order. Properties without the
            // attribute get key -1 and are skipped inside the loop.
            foreach (PropertyInfo pi in container.GetType().GetProperties().OrderBy(pi =>
                {
                    Attribute parseInfo = pi.GetCustomAttribute(typeof(ParseInfoAttribute));
                    if (parseInfo == null)
                        return -1;
                    return ((ParseInfoAttribute)parseInfo).FieldId;
                }))
            {
                ParseInfoAttribute parseInfo = (ParseInfoAttribute)pi.GetCustomAttribute(typeof(ParseInfoAttribute));

                if (parseInfo != null)
                {
                    object propValue = pi.GetValue(container);

                    #region Start of binary block handling

                    if (parseInfo.Content == ParseInfoAttribute.ContentType.Binary)
                    {
                        if (!binaryBlockMode)
                        {
                            // The first binary property writes a single 0x00 separator. From then
                            // on, every later property must also be binary.
                            dataBuf[curIndex++] = 0x0;
                            binaryBlockMode = true;
                        }

                        // Binary properties must be arrays of primitives because Buffer.BlockCopy
                        // accepts only primitive arrays.
                        if (!pi.PropertyType.IsArray || !pi.PropertyType.GetElementType().IsPrimitive)
                        {
                            throw new InvalidOperationException(string.Format("Invalid property type '{0}' specified for binary property '{1}'", pi.PropertyType, pi.Name));
                        }
                    }
                    else if (binaryBlockMode)
                    {
                        throw new InvalidOperationException(string.Format("Encountered non-binary property '{0}' after binary property", pi.Name));
                    }

                    #endregion

                    if (pi.PropertyType.IsArray)
                    {
                        Array array = (Array)propValue;
                        int actualArrayLength = 0;

                        // A null array writes nothing and counts as zero elements for its
                        // repeat-count field.
                        if (array != null)
                        {
                            actualArrayLength = array.Length;

                            if (parseInfo.Content == ParseInfoAttribute.ContentType.Message)
                            {
                                foreach (var element in array)
                                {
                                    // Each element is encoded recursively with its own metadata
                                    // list and written straight after the previous element.
                                    curIndex = EncodeProperties(element, ref dataBuf, curIndex);
                                }
                            }
                            else if (binaryBlockMode)
                            {
                                // For binary arrays, Length is the byte size of one element. For
                                // example, ten Int16 values with Length 2 copy 20 bytes.
                                Buffer.BlockCopy(array, 0, dataBuf, curIndex, parseInfo.Length * array.Length);
                                curIndex += parseInfo.Length * array.Length;
                            }
                            else
                            {
                                foreach (var s in array)
                                {
                                    // Each element is padded or cut to Length the same way as a
                                    // single field.
                                    int valLen = EncodePropertyValue(s, parseInfo, ref dataBuf, curIndex);
                                    curIndex += valLen;
                                }
                            }
                        }

                        #region repeat count and length reference fields

                        // repeatcount reference number (relative to the given field)
                        if (parseInfo.RepeatCountRef > 0 && parseInfo.RepeatCountRef < parseInfo.FieldId)
                        {
                            // The element count is back-filled into an earlier Integer field of
                            // this object, zero-padded to that field's width. For example, two
                            // ParamNode data fields turn DataFieldCount into "002".
                            OpParseMetaData countRef = parseMetaData.Find(x => (x.Attribute.FieldId == parseInfo.RepeatCountRef));
                            string lenStr = actualArrayLength.ToString().PadLeft(countRef.ByteLen, '0');
                            Encoding.ASCII.GetBytes(lenStr, 0, countRef.ByteLen, dataBuf, countRef.BytePos);
                        }

                        #endregion
                    }
                    else if (parseInfo.Content == ParseInfoAttribute.ContentType.Message)
                    {
                        // A nested message is written inline, and its returned end index becomes
                        // the new position.
                        curIndex = EncodeProperties(propValue, ref dataBuf, curIndex);
                    }
                    else
                    {
                        int valLen = EncodePropertyValue(propValue, parseInfo, ref dataBuf, curIndex);

                        // Save value for length reference if required
                        if (parseInfo.Content == ParseInfoAttribute.ContentType.Integer)
                        {
                            // Only Integer fields are recorded, so only they can serve as count or
                            // length references during encoding.
                            parseMetaData.Add(new OpParseMetaData()
                            {
                                Attribute = parseInfo,
                                BytePos = curIndex,
                                ByteLen = valLen
                            });
                        }

                        // length reference number (relative to the given field)
                        if (parseInfo.LengthRef > 0 && parseInfo.LengthRef < parseInfo.FieldId)
                        {
                            // The byte count just written is back-filled into the referenced
                            // field. For example, VariableData.Value "ABCDE" rewrites Length as
                            // "005".
                            var lenRef = parseMetaData.Find(x => (x.Attribute.FieldId == parseInfo.LengthRef));
                            string lenStr = valLen.ToString().PadLeft(lenRef.ByteLen, '0');
                            Encoding.ASCII.GetBytes(lenStr, 0, lenRef.ByteLen, dataBuf, lenRef.BytePos);
                        }

                        curIndex += valLen;
                    }
                }
            }

            // A negated index reports that a binary block was written, which EncodeMessage uses to
            // skip the terminator.
            if (binaryBlockMode)
                return -curIndex;

            return curIndex;
        }

        private static object DecodePropertyValue(string fieldData, int bytePos, ParseInfoAttribute.ContentType contentType, Type propertyType, string propertyName)
        {
            if (contentType == ParseInfoAttribute.ContentType.Integer || contentType == ParseInfoAttribute.ContentType.ParameterizedInteger)
            {
                int integer;
                // int.TryParse accepts surrounding spaces by default, so " 12" decodes as 12.
                if (int.TryParse(fieldData, out integer))
                {
                    if (propertyType == typeof(int))
                    {
                        return integer;
                    }
                    else if (propertyType == typeof(string))
                    {
                        // String properties with integer content get the parsed number's text, so
                        // "007" becomes "7".
                        return integer.ToString();
                    }
                    else if (propertyType.IsEnum)
                    {
                        return Enum.ToObject(propertyType, integer);
                    }
                    else
                    {
                        throw new InvalidOperationException(string.Format("Invalid type of property '{0}'", propertyName));
                    }
                }
                else
                {
                    // A blank integer field decodes to "" only for string properties; any other
                    // property type raises FormatException.
                    if (fieldData.Trim().Length == 0)
                    {
                        if (propertyType == typeof(string))
                        {
                            return string.Empty;
                        }

                        throw new FormatException(string.Format("Encountered unspecified integer at index {0} for property '{1}'.", bytePos, propertyName));
                    }

                    throw new FormatException(string.Format("Unable to parse integer at index {0} for property '{1}', got '{2}'", bytePos, propertyName, fieldData));
                }
            }
            else if (contentType == ParseInfoAttribute.ContentType.String || contentType == ParseInfoAttribute.ContentType.ParameterizedString)
            {
                if (propertyType == typeof(string))
                {
                    // Trimming on both sides removes the padding added during encoding.
                    return fieldData.Trim();
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Invalid type of property '{0}'", propertyName));
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format("Invalid content type '{0}' of property '{1}'", contentType, propertyName));
            }
        }

        private static int DecodeProperties(byte[] dataBuf, int index, ref object message)
        {
            // create list of parse info attributes of the integer fields for each message
            // so we can do variable length and repeat count of fields
            List<OpParseMetaData> parseMetaData = new List<OpParseMetaData>();
            int curIndex = index;
            bool binaryBlockMode = false;

            if (message == null)
                return curIndex;

            // This is the same FieldId ordering the encoder uses, so each property reads the bytes
            // that the encoder wrote for it.
            foreach (PropertyInfo pi in message.GetType().GetProperties().OrderBy(pi =>
                {
                    Attribute parseInfo = pi.GetCustomAttribute(typeof(ParseInfoAttribute));
                    if (parseInfo == null)
                        return -1;
                    return ((ParseInfoAttribute)parseInfo).FieldId;
                }))
            {
                ParseInfoAttribute parseInfo = (ParseInfoAttribute)pi.GetCustomAttribute(typeof(ParseInfoAttribute));

                if (parseInfo != null)
                {
                    object propValue = pi.GetValue(message);

                    #region Start of binary block handling

                    if (parseInfo.Content == ParseInfoAttribute.ContentType.Binary)
                    {
                        if (!binaryBlockMode)
                        {
                            // The separator byte is consumed here and must be 0x00 before the
                            // first binary property is read.
                            if (dataBuf[curIndex++] != 0x0)
                                throw new InvalidOperationException("Expected NULL character separating non-binary and binary part");

                            binaryBlockMode = true;
                        }

                        if (!pi.PropertyType.IsArray || !pi.PropertyType.GetElementType().IsPrimitive)
                        {
                            throw new InvalidOperationException(string.Format("Invalid property type '{0}' specified for binary property '{1}'", pi.PropertyType, pi.Name));
                        }
                    }
                    else if (binaryBlockMode)
                    {
                        throw new InvalidOperationException(string.Format("Encountered non-binary property '{0}' after binary property", pi.Name));
                    }

                    #endregion

                    if (pi.PropertyType.IsArray)
                    {
                        int arrayLength = 0;
                        Type elementType = pi.PropertyType.GetElementType();

                        try
                        {
                            // The count is read as raw ASCII from an earlier recorded field. A
                            // missing reference or non-numeric text makes the array empty instead
                            // of failing.
                            OpParseMetaData lengthRef = parseMetaData.Find(x => (x.Attribute.FieldId == parseInfo.RepeatCountRef));
                            arrayLength = int.Parse(Encoding.ASCII.GetString(dataBuf, lengthRef.BytePos, lengthRef.ByteLen));
                        }
                        catch (Exception)
                        {
                            // guess we had a bad repeat count reference?
                            arrayLength = 0;
                        }

                        // Each repeated element occupies at least one byte (or its fixed length) of the remaining data
                        long remainingBytes = (long)dataBuf.Length - curIndex;
                        // Fixed-width arrays need Length bytes per element, while message elements
                        // are assumed to take at least one byte each. For example, a count of 50
                        // with Length 4 needs 200 remaining bytes. An implausible count throws
                        // before the array is allocated.
                        long requiredBytes = parseInfo.Content == ParseInfoAttribute.ContentType.Message
                            ? arrayLength
                            : (long)parseInfo.Length * arrayLength;

                        if (arrayLength < 0 || (arrayLength > 0 && requiredBytes > remainingBytes))
                        {
                            throw new IndexOutOfRangeException(string.Format("Invalid repeat count {0} to decode property '{1}' at index {2}", arrayLength, pi.Name, curIndex));
                        }

                        Array array = (Array)Activator.CreateInstance(pi.PropertyType, arrayLength);


                        // Deal with an array of embedded messages
                        if (parseInfo.Content == ParseInfoAttribute.ContentType.Message)
                        {
                            for (int i = 0; i < arrayLength; i++)
                            {
                                propValue = Activator.CreateInstance(elementType);
                                // Elements are decoded one after another, and each returns the
                                // position where the next element starts.
                                curIndex = DecodeProperties(dataBuf, curIndex, ref propValue);
                                array.SetValue(propValue, i);
                            }
                        }
                        else
                        {
                            // Only the first FormatException among the elements is kept. Decoding
                            // continues, so a single bad element leaves its slot at the default
                            // value.
                            Exception parseError = null;

                            // Check if the incoming data is not big enough to contain our arrayLength fields
                            if (dataBuf.Length < (curIndex + parseInfo.Length * arrayLength))
                            {
                                throw new IndexOutOfRangeException(string.Format("Insufficient data to decode property '{0}' at index {1}", pi.Name, curIndex));
                            }

                            // Use block copying for faster speed
                            if (binaryBlockMode)
                            {
                                // Raw bytes are copied straight into the primitive array in the
                                // platform's byte order.
                                Buffer.BlockCopy(dataBuf, curIndex, array, 0, parseInfo.Length * arrayLength);
                                curIndex += parseInfo.Length * arrayLength;
                            }
                            else
                            {
                                for (int i = 0; i < arrayLength; i++)
                                {
                                    // Each element is read as exactly Length bytes of UTF-8 text.
                                    string fieldData = Encoding.UTF8.GetString(dataBuf, curIndex, parseInfo.Length);

                                    try
                                    {
                                        array.SetValue(DecodePropertyValue(fieldData, curIndex, parseInfo.Content, elementType, pi.Name), i);
                                    }
                                    catch (FormatException e)
                                    {
                                        if (parseError == null)
                                            parseError = e;
                                    }
                                    curIndex += parseInfo.Length;
                                }
                            }
                            // Save decode metadata for the entire array - we don't want to do this for each array element
                            parseMetaData.Add(new OpParseMetaData()
                            {
                                Attribute = parseInfo,
                                BytePos = curIndex - (parseInfo.Length * arrayLength),
                                ByteLen = parseInfo.Length * arrayLength,
                                ParseException = parseError
                            });
                        }

                        // Assign the array to the given property
                        pi.SetValue(message, array);
                    }
                    else if (parseInfo.Content == ParseInfoAttribute.ContentType.Message)
                    {
                        // An existing nested object, such as the header created by the OpMessage
                        // constructor, is reused; otherwise a new one is created.
                        if (propValue == null)
                            propValue = Activator.CreateInstance(pi.PropertyType);

                        curIndex = DecodeProperties(dataBuf, curIndex, ref propValue);
                        pi.SetValue(message, propValue);
                    }
                    else
                    {
				        int valueLength = parseInfo.Length;

                        if(valueLength <= 0)
                        {
                            if (parseInfo.LengthRef == 0)
                            {
                                // With neither a width nor a reference, the field takes the rest
                                // of the buffer except the final terminator byte. For example, a
                                // 30-byte buffer at index 20 gives 9 bytes.
                                valueLength = dataBuf.Length - curIndex - 1;
                            }
                            else
                            {
                                try
                                {
                                    OpParseMetaData lengthRef = parseMetaData.Find(x => (x.Attribute.FieldId == parseInfo.LengthRef));
                                    valueLength = int.Parse(Encoding.ASCII.GetString(dataBuf, lengthRef.BytePos, lengthRef.ByteLen));
                                }
                                catch (Exception)
                                {
                                    // A missing or unreadable length reference makes the field
                                    // empty, so no bytes are consumed for it.
                                    valueLength = 0;
                                }
                            }
                        }

                        // Check if the incoming data is not big enough to contain our length fields
                        if (dataBuf.Length < (curIndex + valueLength))
                        {
                            throw new IndexOutOfRangeException(string.Format("Insufficient data to decode property '{0}' at index {1}", pi.Name, curIndex));
                        }

                        string fieldData;

                        // check for param id if a paramterized version
                        if (parseInfo.Content == ParseInfoAttribute.ContentType.ParameterizedInteger
                            || parseInfo.Content == ParseInfoAttribute.ContentType.ParameterizedString)
                        {
                            // The two-digit prefix must equal the field's FieldId. A mismatch, or
                            // a prefix that is not a number, throws out of the decode because it
                            // is outside the try block below.
                            int paramId = int.Parse(Encoding.ASCII.GetString(dataBuf, curIndex, 2));

                            if (paramId != parseInfo.FieldId)
                                throw new FormatException(
                                    string.Format("Expected param ID {0} at index {1} for property '{2}', got '{3}'", parseInfo.FieldId, curIndex, pi.Name, paramId));

                            // The declared width includes the prefix, so the value is the
                            // remaining valueLength - 2 bytes.
                            fieldData = Encoding.UTF8.GetString(dataBuf, curIndex + 2, valueLength - 2);
                        }
                        else
                        {
                            fieldData = Encoding.UTF8.GetString(dataBuf, curIndex, valueLength);
                        }

                        Exception parseError = null;
                        try
                        {
                            // A FormatException from the value is stored with the field's metadata
                            // and the property keeps its prior value. Other exceptions propagate
                            // to the caller.
                            pi.SetValue(message, DecodePropertyValue(fieldData, curIndex, parseInfo.Content, pi.PropertyType, pi.Name));
                        }
                        catch (FormatException e)
                        {
                            parseError = e;
                        }

                        // Every scalar field is recorded whether or not it parsed, so later fields
                        // can still use it as a length or count reference.
                        parseMetaData.Add(new OpParseMetaData()
                        {
                            Attribute = parseInfo,
                            BytePos = curIndex,
                            ByteLen = valueLength,
                            ParseException = parseError
                        });

                        curIndex += valueLength;
                    }
                }
            }

            // Each decoded data object keeps the whole buffer and its own fields' metadata,
            // including any stored parse errors.
            if (message is OpDataDescriptor)
            {
                var dataDescriptor = (OpDataDescriptor)message;
                dataDescriptor.DataBuffer = dataBuf;
                dataDescriptor.ParseData = parseMetaData.ToArray();
            }

            // The end index lets a parent continue decoding right after this nested object.
            return curIndex;
        }
    }
}
