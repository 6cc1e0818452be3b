namespace DRAVAREX.Printer
{
    /// <summary>
    /// Baud rates by the names the connection string uses (Baudrate=BaudRate_9600).
    /// </summary>
    public enum SerialPortBaudRates
    {
        BaudRate_75 = 75,
        BaudRate_110 = 110,
        BaudRate_150 = 150,
        BaudRate_300 = 300,
        BaudRate_600 = 600,
        BaudRate_1200 = 1200,
        BaudRate_2400 = 2400,
        BaudRate_4800 = 4800,
        BaudRate_9600 = 9600,
        BaudRate_14400 = 14400,
        BaudRate_19200 = 19200,
        BaudRate_28800 = 28800,
        BaudRate_38400 = 38400,
        BaudRate_56000 = 56000,
        BaudRate_57600 = 57600,
        BaudRate_115200 = 115200,
    }

    /// <summary>
    /// Data bits by the names ConfigerPrinter writes (SerialPortDatabits=EightBits).
    /// </summary>
    public enum SerialPortDatabits
    {
        FiveBits = 5,
        SixBits = 6,
        SeventBits = 7,
        EightBits = 8,
    }
}
