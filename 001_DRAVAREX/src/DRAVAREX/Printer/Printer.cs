/*
 * Base class for printer drivers. It holds the wait time, print speed and project id, and loads a
 * printer state machine and a command set from XML files through HttpRuntime.Cache. It reports
 * progress as PrintMsgArgs through the StateDel event. Subclasses override Open, Close, Print and
 * IsPrint, and use the helpers to turn command names into bytes while sending status messages.
 * InitXmlFiles must run before IsPrint or before any 打印设置toByte call other than "蜂鸣器", since those
 * read the fields it fills.
 */
using System;
using System.Collections.Generic;
using Evmetor.Util;
using System.Web;
using System.Web.Caching;
using DRAVAREX.StateOperation;

namespace DRAVAREX.Printer
{
    public class Printer
    {

        /// <summary>
        /// One entry of a print list. The drivers compare Command with "初始化打印机" to decide where
        /// groups and pages begin.
        /// </summary>
        [Serializable]
        public class PirntCommands
        {
            public string Command { get; set; }
            public string CommandDesc { get; set; }
            public bool IsContent { get; set; }
            public string CommandStyle { get; set; }
        }

        /// <summary>
        /// Kind of a status message. Files outside this class reach it by `using static
        /// DRAVAREX.Printer.Printer;`, so Printer.PrintMsgType and PrintMsgType name one type.
        /// </summary>
        public enum PrintMsgType
        {
            Msg, SmallMsg, ErrorMsg, ConnectErrorMsg, SendMsg, SendContent, Content, SystemMsg, SystemError, Unrecognized
        }


        protected DRAVAREX.StateOperation.打印机状态机 当前打印机打印流;
        protected DRAVAREX.StateOperation.打印机指令集合 当前打印机指令;

        /// <summary>
        /// Both defaults are overwritten on construction, because the class's single constructor
        /// assigns them.
        /// </summary>
        protected int _waitTime = 5000;
        protected int _printTimeSpeed = 100;
        protected string mprojectId = "";



        public Printer(int waitTime, int printTimeSpeed, string projectid)
        {
            this._waitTime = waitTime;
            this._printTimeSpeed = printTimeSpeed;
           this.mprojectId=projectid; 
        }

      
        protected virtual void InitXmlFiles(string StateFileName, string CommandFileName)
        {
            // HttpRuntime.Cache is process-wide, so all Printer objects in the process share the
            // loaded state machines and command sets.
            Cache dataCache = HttpRuntime.Cache;
            //初始化打印状态
            InitXmlFile1(StateFileName, dataCache);
            //初始化打印指令
            InitXmlFile2(CommandFileName, dataCache);
        }
        protected void InitXmlFile1(string FileName,Cache FileCache)
        {
            // The key is the text after the last backslash: C:\cfg\state.xml gives state.xml. A
            // name with no backslash makes LastIndexOf return -1, so the whole name is the key.
            string cacheName = FileName.Substring(FileName.LastIndexOf("\\") + 1);
            当前打印机打印流 = (DRAVAREX.StateOperation.打印机状态机)FileCache[cacheName];
            if (当前打印机打印流 == null)
            {
                当前打印机打印流 = new DRAVAREX.StateOperation.打印机状态机(FileName);
                // The CacheDependency evicts the entry when the file changes, so the next call
                // rebuilds it from the edited file.
                FileCache.Insert(cacheName, 当前打印机打印流, new CacheDependency(FileName));
            }
        }

        protected void InitXmlFile2(string FileName, Cache FileCache)
        {
            string cacheName = FileName.Substring(FileName.LastIndexOf("\\") + 1);
            当前打印机指令 = (DRAVAREX.StateOperation.打印机指令集合)FileCache[cacheName];
            if (当前打印机指令 == null)
            {
                当前打印机指令 = new DRAVAREX.StateOperation.打印机指令集合(FileName);
                FileCache.Insert(cacheName, 当前打印机指令, new CacheDependency(FileName));
            }
        }

        public virtual void Open()
        {
        }

        public virtual void Close()
        {

        }
        /// <summary>
        /// 状态信息方法
        /// </summary>
        public event PrinterStateDel StateDel;
        protected void mPrinter_StateDel(PrintMsgArgs MsgArgs)
        {
            // Handlers get a new PrintMsgArgs with the fields copied, not the caller's object.
            // With no subscribers, the message is dropped.
            if (StateDel != null)
                StateDel(new PrintMsgArgs()
                {
                    PrintName = MsgArgs.PrintName,
                    CommandContent = MsgArgs.CommandContent,
                    CommandName = MsgArgs.CommandName,
                    CurrentState = MsgArgs.CurrentState,
                    ArgsType = MsgArgs.ArgsType,
                    ExecteTime = MsgArgs.ExecteTime,
                });
        }
        protected void SendCurrentState(string CommandName, string CommandContent, string CurrentState, DateTime ExecteTime, PrintMsgType CurrnetArgsType)
        {
            // PrintName is set to the project id given to the constructor.
            this.mPrinter_StateDel(
                new PrintMsgArgs() { 
                    PrintName=mprojectId,
                    CommandContent = CommandContent,                
                    CommandName = CommandName,
                    CurrentState = CurrentState,
                    ArgsType = CurrnetArgsType,
                    ExecteTime = ExecteTime
                }
                ); 
        }
        /// <summary>
        /// 打印机是否已打印
        /// </summary>
        public virtual bool IsPrint()
        {
            System.Collections.Generic.Queue<DRAVAREX.StateOperation.打印机状态命令> 打印机状态命令集合 = null;
            // Only the "自检" entry is consulted; if it is missing, the printer counts as not
            // printed. 当前打印机打印流 is null until InitXmlFiles has run.
            if (!当前打印机打印流.打印机命令序列.TryGetValue("自检", out 打印机状态命令集合))
            {
                return false;
            }
            return CommandExceted(打印机状态命令集合);
        }

        /// <summary>
        /// 是否有打印机自检功能
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckIsPrint()
        {

            return true;
        }
        //检查所有打印机的状态
        public virtual bool CheckAllPrint()
        {
            return true;
        }

        /// <summary>
        /// 检查打印机状态
        /// </summary>
        /// <param name="打印机状态命令集合"></param>
        /// <returns></returns>
        protected virtual bool CommandExceted(System.Collections.Generic.Queue<DRAVAREX.StateOperation.打印机状态命令> 打印机状态命令集合)
        {
            // The base class accepts any queue; subclasses override this to judge the commands.
            return true;
        }
        /// <summary>
        /// 检查是否连接
        /// </summary>
        /// <param name="truelength"></param>
        /// <returns></returns>
        protected bool CheckConnect(int truelength)
        {
            // Only zero means a lost connection; any other value, including a negative one,
            // returns true. The ConnectErrorMsg goes out only when StateDel has subscribers.
            if (truelength ==0 )
            {
                if (StateDel != null)
                {
                    SendCurrentState("", "打印机超时", "电源或连线错误",DateTime.Now, PrintMsgType.ConnectErrorMsg);
                }
                return false;
            }
            return true;
        }
        protected byte[] 打印设置toByte(string orderName, string orderDesc, out int length)
        {
            length = 0;
            // For "蜂鸣器", orderName is itself the hex text and is converted as is. length stays 0
            // and no status message is sent.
            if (orderDesc == "蜂鸣器")
            {
                if ((orderName ?? "").Trim().Length <= 0)
                    return null;
                return HexBytes.HexToByte(orderName);
            }
            string commandHex = 当前打印机指令.获取打印指令(orderName);
            // A name the command set maps to null or blank text yields null, with length left at
            // 0.
            if ((commandHex ?? "").Trim().Length == 0)
                return null;
            // length counts hex characters, not bytes: "1B40" gives 4.
            length = commandHex.Length;
            // Reported with the hex text as CommandName and orderDesc as CommandContent.
            SendCurrentState(commandHex, orderDesc, "打印",DateTime.Now,PrintMsgType.SendContent);
            return HexBytes.HexToByte(commandHex);
        }
        public virtual bool Print(List<PirntCommands> Content)
        {
            // The base class sends nothing and reports success.
            return true;
        }
        public virtual void 打印中的自检() { }


    }
}
