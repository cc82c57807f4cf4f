using System;
using System.Linq;
using System.Text;
using ShellBagsExplorer;

namespace ExtensionBlocks
{
    /// <summary>
    /// One ShellBag: the raw bytes of a shell item from a BagMRU value and the name they hold.
    /// Bytes 0-1 are the size and byte 2 the class type.
    /// </summary>
    public class ShellBag
    {
        public ShellBag(byte[] rawBytes)
        {
            RawBytes = rawBytes;
            if (rawBytes.Length < 3)
            {
                Name = "Parse error: no shell item type";
                Problem = ErrorEventArgs.MsgTypeEnum.Error;
                return;
            }

            ClassType = rawBytes[2];
            // 0x1F root folder: GUID at 4; 0x2F volume: drive text at 3; 0x31 directory and 0x32 file: short name at 14
            var minimumLength = ClassType == 0x1F ? 20 : ClassType == 0x2F ? 4 : ClassType == 0x31 || ClassType == 0x32 ? 15 : 0;
            if (minimumLength == 0)
            {
                Name = $"Unknown shell item 0x{ClassType:X2}";
                Problem = ErrorEventArgs.MsgTypeEnum.Warning;
            }
            else if (rawBytes.Length < minimumLength)
            {
                Name = $"Parse error: shell item 0x{ClassType:X2} is too short";
                Problem = ErrorEventArgs.MsgTypeEnum.Error;
            }
            else
            {
                Name = ClassType == 0x1F
                    ? new Guid(rawBytes.Skip(4).Take(16).ToArray()).ToString("B")
                    : Ascii(ClassType == 0x2F ? 3 : 14);
            }
        }

        /// <summary>Set from the Options dialog.</summary>
        public static bool ShowHexInString { get; set; } = true;

        public byte[] RawBytes { get; }

        /// <summary>Also the Name of this ShellBag's tree node.</summary>
        public string InternalID { get; } = Guid.NewGuid().ToString();

        /// <summary>The shell item's class type; -1 when there is no type byte.</summary>
        public int ClassType { get; } = -1;

        public string Name { get; }

        /// <summary>Why the shell item was not parsed, or null when it was.</summary>
        public ErrorEventArgs.MsgTypeEnum? Problem { get; }

        private string Ascii(int offset)
        {
            var end = Array.IndexOf(RawBytes, (byte)0, offset);
            return Encoding.ASCII.GetString(RawBytes, offset, (end < 0 ? RawBytes.Length : end) - offset);
        }
    }
}
