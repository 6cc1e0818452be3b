/*
 * Builds a comma-separated key=value connection string for a printer from its stored settings: a
 * serial port form, a network form on port 9100 or, in the second overload, a Print= form. Both
 * overloads read the raw fields, turn the parity, data-bit, stop-bit and handshake codes into
 * enumeration-style names through separate switch blocks, then choose the output format from a
 * mode value. The first overload reads a DataRow by column name; the second reads a typed record
 * and puts defaults in place of null fields.
 */
using System;
using System.Linq;

namespace Evmetor.Util
{
    public static class ConfigerPrinter
    {
        /// <summary>
        /// PrinterType chooses the result: "0" throws NotSupportedException, "1" gives the serial
        /// form, and any other value gives the network form. DBNull columns become empty strings
        /// through ToString.
        /// </summary>
        public static string CreatePrinterConfig(System.Data.DataRow 数据行, string PrinterType)
        { 
            #region 数据库取值
            //波特率
            string vch_sheep = 数据行["vch_sheep"].ToString();
            //端口
            string vch_port = 数据行["vch_port"].ToString();
            //串口设置
            string comm_parm = 数据行["comm_parm"].ToString();
            //校验
            string parity = comm_parm.Split(',')[0];
            //字节数
            string databit = comm_parm.Split(',')[1];
            //停止
            string stopbit = comm_parm.Split(',')[2];
            //流量控制
            string handshaking = 数据行["handshaking"].ToString();

            string flow = "";//流量
            string ipaddr = 数据行["ch_ipaddress"].ToString();
            string _Parity = "";//校验
            string _DataBit = "";//字节
            string _StopBit = "";//停止
            string _Speed = "";   //速度
            #endregion

            #region 校验解析
//校验   n-无校验  1-奇校验  2- 偶校验
            switch (parity)
            {
                case "n":
                    _Parity = "None";
                    break;
                case "1":
                    _Parity = "Odd";
                    break;
                case "2":
                    _Parity = "Even";
                    break;
                // An unlisted parity code leaves _Parity empty, so the output carries "Parity="
                // with no value.
                default:
                    break;
            }
            #endregion

            #region 流量控制解析
            // Handshake codes here run from 0 to 3, and any other value gives an empty Handshake
            // value.
            switch (handshaking)
            {
                case "0":
                    flow = "None";
                    break;
                case "1":
                    flow = "XOnXOff";
                    break;//软件
                case "2":
                    flow = "RequestToSend";
                    break;    //硬件
                case "3":
                    flow = "RequestToSendXOnXOff";
                    break;
                default:
                    flow = "";
                    break;
            }
            #endregion

            #region 字节数解析
            _DataBit = "";
            switch (databit)
            {
                case "5":
                    _DataBit = "FiveBits";
                    break;
                case "6":
                    _DataBit = "SixBits";
                    break;
                case "7":
                    _DataBit = "SeventBits";
                    break;
                case "8":
                    _DataBit = "EightBits";
                    break;
                default:
                    _DataBit = "EightBits";
                    break;
            }
            #endregion

            #region 停止字节数解析
            _StopBit = "";
            // Stop-bit code "2" maps to OnePointFive and "3" maps to Two; any unlisted code
            // becomes One.
            switch (stopbit)
            { 
                case "n":
                    _StopBit = "None";
                    break;
                case "1":
                    _StopBit = "One";
                    break;
                case "2":
                    _StopBit = "OnePointFive";
                    break;
                case "3":
                    _StopBit = "Two";
                    break;
                default:
                    _StopBit = "One";
                    break;
            }
            #endregion


            _Speed = 数据行["prn_speed"].ToString();      
                  
            #region 生成打印设置内容
            switch (PrinterType)
            {
                case "0":
                    throw new NotSupportedException("不支持驱动打印机");
                    
                case "1":
                    // For example, port "3", vch_sheep "9600", comm_parm "n,8,1" and handshaking
                    // "0" give
                    // Com=COM3,Baudrate=BaudRate_9600,Parity=None,SerialPortDatabits=EightBits,StopBits=One,Handshake=None,WaitTime=1000,Speed=
                    // followed by prn_speed.
                    return  "Com=COM" + vch_port + ",Baudrate=BaudRate_" + vch_sheep + ",Parity=" + _Parity + ",SerialPortDatabits=" + _DataBit + ",StopBits=" + _StopBit + ",Handshake=" + flow + ",WaitTime=1000,Speed=" + _Speed;
                default:
                    // Only the trimmed IP and the speed are used here; the serial values parsed
                    // above are dropped.
                    return "IP=" + (ipaddr ?? "").Trim() + ",Port=9100,WaitTime=1000,Speed=" + _Speed;
            }            
            #endregion
        }
        /// <summary>
        /// 连接设置
        /// </summary>
        public static string CreatePrinterConfig(PrinterMOD.cybr_cp_project 数据行)
        {
            // Only modes '1', '2' and '3' produce a string; a null mode or any other mode returns
            // an empty string before any parsing.
            if (!(数据行.ch_printer_mode.HasValue && "123".Contains(数据行.ch_printer_mode.Value)))
            {
                return "";
            }
            //波特率
            string vch_sheep = 数据行.vch_sheep??"";
            //端口
            string vch_port= 数据行.vch_port??"";
            //串口设置
            string comm_parm = 数据行.comm_parm ?? "";
            //串口未设置时默认 n,8,1
            if ((数据行.ch_printer_mode??'0')=='1' && comm_parm.Trim() == "")
            {
                comm_parm = "n,8,1";
            }
            #region 串口
            // RemoveEmptyEntries drops blank parts, and unless exactly three remain, all three
            // codes become empty, which the switch defaults below turn into None parity, EightBits
            // and None stop bits; "n,8" ends up like that.
            string[] comm_parminfo = comm_parm.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
//校验
            string parity = comm_parminfo.Length == 3 ? comm_parminfo[0] : "";
            //字节数
            string databit = comm_parminfo.Length == 3 ? comm_parminfo[1] : "";            
            //停止
            string stopbit = comm_parminfo.Length == 3 ? comm_parminfo[2] : "";
            // Handshake codes in this overload run from 1 to 4, with 1 meaning None; null becomes
            // 0 and falls to the None default.
            int handshaking = 数据行.handshaking ?? 0;            
//流量控制
            #endregion
            string flow = "";//流量
            string ipaddr = 数据行.ch_ipaddress ?? "";
            string _Parity = "";//校验
            string _DataBit = "";//字节
            string _StopBit = "";//停止
            int _Speed = 数据行.prn_speed??50;   //速度
            // gsorder is written as Y only when ch_gsorder is exactly 'Y'; null or any other
            // character gives N.
            bool _sgorder = 数据行.ch_gsorder=='Y';//顺序
            #region 校验解析          
//校验   n-无校验  1-奇校验  2- 偶校验
            _Parity = "None";
            switch (parity)
            {
                case "n":
                    _Parity = "None";
                    break;
                case "1":
                    _Parity = "Odd";
                    break;
                case "2":
                    _Parity = "Even";
                    break;
                default:
                    _Parity = "None";
                    break;
            }
            #endregion

            #region 流量控制解析
            switch (handshaking)
            {
                case 1:
                    flow = "None";
                    break;
                case 2:
                    flow = "XOnXOff";
                    break;//软件
                case 3:
                    flow = "RequestToSend";
                    break;    //硬件
                case 4:
                    flow = "RequestToSendXOnXOff";
                    break;
                default:
                    flow = "None";
                    break;
            }
            #endregion

            #region 字节数解析
            _DataBit = "EightBits";
            switch (databit)
            {
                case "5":
                    _DataBit = "FiveBits";
                    break;
                case "6":
                    _DataBit = "SixBits";
                    break;
                case "7":
                    _DataBit = "SeventBits";
                    break;
                case "8":
                    _DataBit = "EightBits";
                    break;
                default:
                    _DataBit = "EightBits";
                    break;
            }
            #endregion

            #region 停止字节数解析
            // The switch default below replaces this initial value, so an empty or unlisted
            // stop-bit code yields None, not One.
            _StopBit = "One";
            switch (stopbit)
            { 
                case "n":
                    _StopBit = "None";
                    break;
                case "1":
                    _StopBit = "One";
                    break;
                case "2":
                    _StopBit = "OnePointFive";
                    break;
                case "3":
                    _StopBit = "Two";
                    break;
                default:
                    _StopBit = "None";
                    break;
            }
            #endregion


            _Speed = 数据行.prn_speed??50;
                  
            #region 生成打印设置内容
            // Mode '2' reaches the default branch, which writes the network form with
            // WaitTime=5000. Mode '3' writes only Print and Speed.
            switch (数据行.ch_printer_mode)
            {
                case '3':
                    return  "Print=" + (数据行.vch_printer1??"") + ",Speed=" + _Speed.ToString();
                case '1':
                    // For example, vch_port "3", vch_sheep "9600", a blank comm_parm and null
                    // handshaking and prn_speed give
                    // Com=COM3,Baudrate=BaudRate_9600,Parity=None,SerialPortDatabits=EightBits,StopBits=One,Handshake=None,WaitTime=1000,Speed=50,gsorder=N.
                    return "Com=COM" + vch_port + ",Baudrate=BaudRate_" + vch_sheep + ",Parity=" + _Parity + ",SerialPortDatabits=" + _DataBit + ",StopBits=" + _StopBit + ",Handshake=" + flow + ",WaitTime=1000,Speed=" + _Speed.ToString() + ",gsorder="+(_sgorder?"Y":"N");
                default:
                    return "IP=" + (ipaddr ?? "").Trim() + ",Port=9100,WaitTime=5000,Speed=" + _Speed.ToString() + ",gsorder="+(_sgorder?"Y":"N");
            }            
            #endregion
        }
    }
}
