/*
 * Converts between hex text and bytes. HexToByte ignores spaces and reads two digits per byte, and
 * ByteToHex writes each byte as two uppercase digits followed by a space, so {0x0A, 0xFF} gives
 * "0A FF ".
 */
using System;
using System.Linq;
using System.Text;

namespace Evmetor.Util
{
    public static class HexBytes
    {
        public static byte[] HexToByte(string msg)
        {
            msg = msg.Replace(" ", "");
            byte[] comBuffer = new byte[msg.Length / 2];
            // An odd digit count fails at the last pair with an exception from Substring, and a
            // non-hex pair fails in Convert.ToByte.
            for (int i = 0; i < msg.Length; i += 2)
            {
                comBuffer[i / 2] = (byte)Convert.ToByte(msg.Substring(i, 2), 16);
            }

            return comBuffer;
        }

        public static string ByteToHex(byte[] comByte)
        {
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
            {
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            return builder.ToString().ToUpper();
        }


    }
}
