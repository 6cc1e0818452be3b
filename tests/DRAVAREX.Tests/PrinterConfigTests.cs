/*
 * Checks the strings that turn a printer project record into a comma-separated key=value
 * connection string, and a few text and hex helpers. The printer mode on the record picks the set
 * of keys, and fields left unset fall back to fixed defaults. ConnectionParse reads one key back
 * out of that string.
 */
using Evmetor.Util;
using PrinterMOD;
using Xunit;

namespace DRAVAREX.Tests
{
    // The printer connection strings that the printing engine opens its printers from.
    public class PrinterConfigTests
    {
        [Fact]
        public void NetworkProjectGivesIpPortAndOrderFlag()
        {
            // Mode '2' is the network printer. The address is given with surrounding spaces and is
            // expected trimmed. Port 9100 and WaitTime 5000 appear even though the project sets
            // neither.
            var p = new cybr_cp_project { ch_printer_mode = '2', ch_ipaddress = " 127.0.0.5 ", prn_speed = 30, ch_gsorder = 'Y' };
            string conf = ConfigerPrinter.CreatePrinterConfig(p);
            Assert.Equal("IP=127.0.0.5,Port=9100,WaitTime=5000,Speed=30,gsorder=Y", conf);
            Assert.Equal("127.0.0.5", ConnectionParse.ParseConnection(conf, "IP"));
            // The key is asked for as "port" but stored as "Port", so the lookup is expected to
            // ignore case.
            Assert.Equal("9100", ConnectionParse.ParseConnection(conf, "port"));
            // A key that is not in the string yields an empty string, not null.
            Assert.Equal("", ConnectionParse.ParseConnection(conf, "Com"));
        }

        [Fact]
        public void SerialProjectWithoutSettingsUsesN81()
        {
            // Mode '1' is the serial printer. vch_port "3" becomes COM3 and vch_sheep "9600"
            // becomes BaudRate_9600. A blank comm_parm gives None, EightBits and One, and
            // handshaking 3 maps to RequestToSend. Speed 50 and gsorder N are the defaults when
            // those fields are unset.
            var p = new cybr_cp_project { ch_printer_mode = '1', vch_port = "3", vch_sheep = "9600", comm_parm = " ", handshaking = 3 };
            Assert.Equal("Com=COM3,Baudrate=BaudRate_9600,Parity=None,SerialPortDatabits=EightBits,StopBits=One,Handshake=RequestToSend,WaitTime=1000,Speed=50,gsorder=N",
                ConfigerPrinter.CreatePrinterConfig(p));
        }

        [Fact]
        public void DriverAndUnknownModes()
        {
            // Mode '3' names a driver printer. An unknown mode, or no mode at all, gives an empty
            // string.
            Assert.Equal("Print=PDF,Speed=50", ConfigerPrinter.CreatePrinterConfig(new cybr_cp_project { ch_printer_mode = '3', vch_printer1 = "PDF" }));
            Assert.Equal("", ConfigerPrinter.CreatePrinterConfig(new cybr_cp_project { ch_printer_mode = '9' }));
            Assert.Equal("", ConfigerPrinter.CreatePrinterConfig(new cybr_cp_project()));
        }
    }

    // The hex command strings of the printer command sets, and ticket text widths.
    public class TextAndHexTests
    {
        [Fact]
        public void HexRoundTrip()
        {
            // The parser takes mixed case and space separators. ByteToHex writes uppercase digits
            // with a space after every byte, trailing one included.
            byte[] b = HexBytes.HexToByte("1B 40 0a");
            Assert.Equal(new byte[] { 0x1B, 0x40, 0x0A }, b);
            Assert.Equal("1B 40 0A ", HexBytes.ByteToHex(b));
            Assert.Throws<System.FormatException>(() => HexBytes.HexToByte("ZZ"));
        }

        [Fact]
        public void WrapsByDoubleByteWidth()
        {
            // The text is split so that each Chinese character counts as two width units and each
            // Latin letter as one.
            Assert.Equal(new[] { "中文", "字ABC" }, TextHelper.FormatLenStrs("中文字ABC", 0, 6, 4));
            // FormatLenStr pads to width 4: true puts the padding on the right, false puts it on
            // the left.
            Assert.Equal("ab  ", TextHelper.FormatLenStr("ab", 4, " ", true));
            Assert.Equal("  ab", TextHelper.FormatLenStr("ab", 4, " ", false));
        }
    }
}
