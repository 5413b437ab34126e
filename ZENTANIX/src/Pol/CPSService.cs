using System.IO;
using System.Text;
using ZENTANIX.Dal;

namespace ZENTANIX.Pol.CpsCore
{
    /// <summary>
    /// The programming software's requests to the radio, each one frame of CPS.Request.
    /// </summary>
    public class CPSService
    {
        /// <summary>
        /// The bytes the radio stores for the network settings: the strings as zero-padded UTF-8
        /// fields, then the byte fields, in SNetwork's order.
        /// </summary>
        private const int NetworkSize = 5 * 32 + 64 + 2 * 16 + 13;

        /// <summary>
        /// The one instance the rest of the program calls through.
        /// </summary>
        public static readonly CPSService Service = new CPSService();

        /// <summary>
        /// The radio's model name, or "" when it did not answer.
        /// </summary>
        public string ReadCustomID(ExecResult result)
        {
            // With no answer the result is "" rather than null. TrimEnd drops the zero padding
            // after the name.
            byte[] answer = CPS.Request(0x11, new byte[0], result);
            return answer == null ? "" : Encoding.ASCII.GetString(answer).TrimEnd('\0');
        }

        public SNetwork Network_Read(ExecResult result)
        {
            SNetwork network = new SNetwork();
            byte[] answer = CPS.Request(0x12, new byte[0], result);
            // NetworkSize is 5*32 + 64 + 2*16 + 13 = 269. A block of any other length fails here,
            // so the reader below never runs past the end of the fields.
            if (answer != null && answer.Length != NetworkSize)
            {
                result.Result = false;
                result.Message = "Bad network block.";
            }
            // On failure the returned SNetwork keeps its default values.
            if (result.Result)
            {
                // The read order must match Network_Write field for field, because the block holds
                // no names or lengths.
                BinaryReader reader = new BinaryReader(new MemoryStream(answer));
                network.sAccount = ReadText(reader, 32);
                network.sPassword = ReadText(reader, 32);
                network.sApnAccount = ReadText(reader, 32);
                network.sApnUserName = ReadText(reader, 32);
                network.sApnPassword = ReadText(reader, 32);
                network.sUrlSet = ReadText(reader, 64);
                network.sManufacturerId1 = ReadText(reader, 16);
                network.sManufacturerId2 = ReadText(reader, 16);
                // The 13 byte fields start at offset 256, after the eight text fields.
                network.sAccountAdd = reader.ReadByte();
                network.sCountry = reader.ReadByte();
                network.sApnUrlEnable = reader.ReadByte();
                network.sPttBackTime = reader.ReadByte();
                network.sPlatForm = reader.ReadByte();
                network.sTtsVolume = reader.ReadByte();
                network.sSoundQuality = reader.ReadByte();
                network.sTimeAdjustment = reader.ReadByte();
                network.sOperator = reader.ReadByte();
                network.sNetworkSel = reader.ReadByte();
                network.sTxTone = reader.ReadByte();
                network.sOfflineTone = reader.ReadByte();
                network.sTelephoneFun = reader.ReadByte();
            }
            return network;
        }

        public ExecResult Network_Write(SNetwork network)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            WriteText(writer, network.sAccount, 32);
            WriteText(writer, network.sPassword, 32);
            WriteText(writer, network.sApnAccount, 32);
            WriteText(writer, network.sApnUserName, 32);
            WriteText(writer, network.sApnPassword, 32);
            WriteText(writer, network.sUrlSet, 64);
            WriteText(writer, network.sManufacturerId1, 16);
            WriteText(writer, network.sManufacturerId2, 16);
            // These bytes must follow the same order as the reads in Network_Read.
            writer.Write(new byte[] {
                network.sAccountAdd, network.sCountry, network.sApnUrlEnable, network.sPttBackTime, network.sPlatForm,
                network.sTtsVolume, network.sSoundQuality, network.sTimeAdjustment, network.sOperator, network.sNetworkSel,
                network.sTxTone, network.sOfflineTone, network.sTelephoneFun });
            ExecResult result = new ExecResult();
            // Any answer data is ignored. Only the result's flag and message report the write.
            CPS.Request(0x13, stream.ToArray(), result);
            return result;
        }

        public ExecResult Network_WriteSystemReset()
        {
            ExecResult result = new ExecResult();
            CPS.Request(0x14, new byte[0], result);
            return result;
        }

        private static string ReadText(BinaryReader reader, int size)
        {
            // This always consumes exactly size bytes, so the next field starts in the right
            // place. "abc" in a 32-byte field comes back as "abc".
            return Encoding.UTF8.GetString(reader.ReadBytes(size)).TrimEnd('\0');
        }

        private static void WriteText(BinaryWriter writer, string text, int size)
        {
            // The field is always size bytes whatever the text. Null is written as all zeros, and
            // "pw" in 32 becomes 2 bytes then 30 zeros.
            byte[] field = new byte[size];
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            // Text longer than size bytes is cut at size bytes, which may fall inside a multi-byte
            // UTF-8 character.
            System.Array.Copy(bytes, field, System.Math.Min(bytes.Length, size));
            writer.Write(field);
        }
    }
}
