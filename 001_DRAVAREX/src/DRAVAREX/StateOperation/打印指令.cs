/*
 * Loads printer command definitions and printer data from XML files, and turns raw status bytes
 * from a printer into named states. 打印机指令集合 builds one 打印指令 per child element of its file. Each
 * 打印指令 keeps its command text and groups its status rules by the 位 attribute. 获取当前状态 picks one
 * matching rule per group, and 可以打印 rejects any result that holds a 类型 "错误" entry. 打印机状态机 reads
 * named queues of commands whose 下一命令 branches carry a 条件, and 下一个打印命令 uses the state names from
 * 获取当前状态 to choose the next command in that queue. The four collection classes that take no file
 * name each read one fixed file under PrintCommand in the application base; a missing file leaves
 * their list empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using Evmetor.Util;
namespace DRAVAREX.StateOperation
{
    /// <summary>
    /// 打印指令
    /// 包括指令解析,
    /// 转换成内部使用的格式
    /// </summary>
    public class 打印指令
    {
        /// <summary>
        /// Holds the element name given to the constructor; it is the key that 打印机指令集合 matches when
        /// looking a command up.
        /// </summary>
        private string m名称 = "";
        private string 私有指令 = "";
        /// <summary>
        /// Status rules keyed by 位, with each list in document order; that order matters because
        /// 状态测试 takes the first rule that matches.
        /// </summary>
        private Dictionary<string, List<返回状态>> 私有状态;
        private List<指令参数> 私有参数;


        /// <summary>
        /// doc is the whole root element and 命令名称 names one of its children; that child must
        /// contain a 命令 element, otherwise 获取指令 dereferences null.
        /// </summary>
        public 打印指令(XElement doc, string 命令名称)
        {
            this.m名称 = 命令名称;
            this.私有指令 = 获取指令(doc, 命令名称);
            获取状态(doc, 命令名称);
        }

        private string 获取指令(XElement doc, string 命令名称)
        {
            // Element returns the first child with this name, so two sibling elements that share a
            // name both load the first one's data.
            var query = doc.Element(命令名称);
            return query.Element("命令").Value.Trim();
        }

        private void 获取状态(XElement doc, string 命令名称)
        {
            var query = doc.Element(命令名称).Elements("状态");
            // With no 状态 elements the dictionary is not created at all.
            if (query == null || query.Count() == 0)
            {
                return;
            }
            if (私有状态 == null)
            {
                私有状态 = new Dictionary<string, List<返回状态>>();
            }
            // Clearing drops rules from any earlier call, so reading again does not duplicate
            // them.
            私有状态.Clear();
            foreach (var item in query)
            {
                var 当前状态 = new 返回状态();
                if (item.Attribute("位") != null)
                {
                    当前状态.位 = item.Attribute("位").Value.Trim();
                }
                if (item.Element("名称") != null)
                {
                    当前状态.状态 = item.Element("名称").Value.Trim();
                }
                if (item.Element("返回值") != null)
                {
                    // The text is right-padded with zeros to eight characters before conversion
                    // because ToUInt32 reads four bytes from index 0; for example "A" becomes
                    // "A0000000". The number is read in the machine's byte order, the same order
                    // used for four-byte input in 获取当前状态.
                    var value = item.Element("返回值").Value.Trim().PadRight(8, '0');
                    当前状态.状态值 = BitConverter.ToUInt32(HexBytes.HexToByte(value), 0);
                }
                // Rules without a 类型 element get "正常", so only entries that explicitly say "错误"
                // block printing in 可以打印.
                当前状态.类型 = item.Element("类型") != null ? item.Element("类型").Value.Trim() : "正常";
                // Rules that share a 位 value end up in one list and compete for a single result
                // per group.
                if (!私有状态.Keys.Contains(当前状态.位))
                {
                    var listS = new List<返回状态>();
                    listS.Add(当前状态);
                    私有状态.Add(当前状态.位, listS);
                }
                else
                {
                    私有状态[当前状态.位].Add(当前状态);
                }
            }
        }

        private void 获取指令参数(XElement doc, string 命令名称)
        {
            // Each parameter keeps its name and the first byte HexToByte returns for its 参数值; with
            // no 参数 elements the field is left unchanged.
            var query = doc.Element(命令名称).Elements("参数");
            if (query == null || query.Count() == 0)
            {
                return;
            }
            List<指令参数> 参数 = new List<指令参数>();
            foreach (var item in query)
            {
                var 当前参数 = new 指令参数();
                if (item.Element("名称") != null)
                {
                    当前参数.参数 = item.Element("名称").Value.Trim();
                }
                if (item.Element("参数值") != null)
                {
                    当前参数.参数值 = HexBytes.HexToByte(item.Element("参数值").Value.Trim())[0];
                }
                参数.Add(当前参数);
            }
            this.私有参数 = 参数;
        }
        /// <summary>
        /// 获取当前从机的状态!
        /// </summary>
        public List<返回状态> 获取当前状态(byte InputByte)
        {
            // Wrapping the byte in a one-element array sends it down the single-byte path of the
            // overload below.
            return 获取当前状态(new byte[] { InputByte });
        }
        /// <summary>
        /// 获取当前从机的状态!
        /// </summary>
        public List<返回状态> 获取当前状态(byte[] InputByte)
        {
            List<返回状态> current返回状态 = new List<返回状态>();
            foreach (var item in this.私有状态)
            {
                // An input of exactly four bytes is read as a 32-bit value in machine byte order;
                // any other length uses only the first byte, so a two-byte input ignores its
                // second byte and an empty array throws.
                var b = InputByte.Length == 4 ? BitConverter.ToUInt32(InputByte, 0) : InputByte[0];
                var bad = 状态测试(b, item);
                // If any group has neither a matching rule nor a zero-valued fallback, the whole
                // result is null rather than a partial list; 下一个打印命令 treats a null list as no
                // state.
                if (bad == null)
                {
                    return null;
                }
                // Copies each chosen rule into a new object, so changing the returned entries
                // leaves the stored rules intact.
                current返回状态.Add(new 返回状态()
                {
                    状态 = bad.状态,
                    状态值 = bad.状态值,
                    位 = bad.位,
                    类型=bad.类型,
                });
            }
            return current返回状态;

        }

        private 返回状态 状态测试(uint InputByte, KeyValuePair<string, List<返回状态>> item)
        {
            // Takes the first nonzero rule whose bits are all set in the input: with 状态值 0x08,
            // input 0x0C matches because 0x0C & 0x08 is 0x08, while input 0x04 does not.
            var 当前状态 = item.Value.FirstOrDefault(query => query.状态值 != 0 && ((query.状态值 & InputByte) == query.状态值));
            if (当前状态 == null)
            {
                // A rule with 状态值 0 acts as the group's default when no bit rule matched; without
                // one the method returns null.
                当前状态 = item.Value.FirstOrDefault(query => query.状态值 == 0);
            }
            return 当前状态;
        }


        /// <summary>
        /// 返回是否可以打印
        /// </summary>
        /// <param name="current返回状态"></param>
        /// <param name="不可以打印状态"></param>
        /// <returns></returns>
        public bool 可以打印(List<返回状态> current返回状态, out List<string> 不可以打印状态)
        {
            不可以打印状态 = null;
            // Where never returns null, so the decision comes down to whether any entry has 类型
            // "错误".
            var 当前 = current返回状态.Where(query => query.类型 == "错误");
            if (当前 == null || 当前.Count()==0)
            {
                return true;
            }
            // On failure the out list carries the 状态 names of every error entry; on success it
            // stays null.
            不可以打印状态 = 当前.Select(query => query.状态).ToList();
            return false;
        }

        /// <summary>
        /// 返回是否可以打印
        /// </summary>
        /// <param name="current返回状态"></param>
        /// <returns></returns>
        public bool 可以打印(List<返回状态> current返回状态)
        {
            // Same rule as the overload above, without reporting which states blocked printing.
            var 当前 = current返回状态.Where(query => query.类型 == "错误");
            if (当前 == null || 当前.Count() == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 返回指令名称
        /// </summary>
        public string 名称
        {
            get { return m名称; }
        }
        public List<指令参数> 指令参数
        {
            get { return 私有参数; }
        }
        public string 指令
        {
            get { return this.私有指令; }
        }
        /// <summary>
        /// 获取打印指令
        /// </summary>
        /// <param name="参数"></param>
        /// <returns></returns>
        public string 获取打印指令(List<string> 参数)
        {
            // With no parameters the stored command text is returned unchanged.
            if (参数 == null || 参数.Count == 0)
            {
                return 指令;
            }
            byte temp = 0;
            byte temp_result = 0;
            foreach (var item in 参数)
            {
                // Each parameter is parsed as a decimal byte and the values are OR-ed together;
                // entries that fail to parse or exceed 255 are skipped. For example "1" and "4"
                // give 5, and the hex text for 5 is appended to the command.
                if (byte.TryParse(item, out temp))
                {
                    temp_result |= temp;
                }
            }
            return 指令 + HexBytes.ByteToHex(new byte[] { temp_result });
        }

        public byte[] 获取打印指令ToByte(List<string> 参数)
        {
            // Converts the text from 获取打印指令 into bytes with HexBytes.HexToByte.
            return HexBytes.HexToByte(获取打印指令(参数));
        }
    }
    /// <summary>
    /// One status rule, and also one entry of a 获取当前状态 result: 状态值 is the bit mask tested against
    /// the input, 位 the group key, and 类型 decides whether the state blocks printing.
    /// </summary>
    public class 返回状态
    {
        public string 状态
        {
            get;
            set;
        }
        public uint 状态值
        {
            get;
            set;
        }
        public string 位
        {
            get;
            set;
        }
        public string 类型
        {
            get;
            set;
        }
    }
    /// <summary>
    /// A named parameter holding one byte, filled from the 参数 elements of a command.
    /// </summary>
    public class 指令参数
    {
        public string 参数
        {
            get;
            set;
        }
        public byte 参数值
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 将文本输入统一转换成打印机操作命令
    /// 包括
    /// 主要有
    /// 打印和切刀和钱箱弹出等等
    /// </summary>
    public class 打印机指令集合
    {
        /// <summary>
        /// Commands kept in the order of the file's child elements; lookups by name return the
        /// earliest.
        /// </summary>
        private List<打印指令> m当前打印指令 = new List<打印指令>();

        public 打印机指令集合(string 指令文件名称)
        {
            LoadXmlConfiger(指令文件名称);
        }

        private void LoadXmlConfiger(string fileName)
        {
            if (File.Exists(fileName))
            {
                XElement doc = XElement.Load(fileName);
                var query = doc.Elements();
                for (int i = 0; i < query.Count(); i++)
                {
                    // Every child element of the root becomes a command named after its tag,
                    // whatever that tag is.
                    m当前打印指令.Add(new 打印指令(doc, query.ElementAt(i).Name.LocalName));
                }
            }
        }

        public List<打印指令> 当前打印指令
        {
            get
            {
                return m当前打印指令;

            }
        }
        /// <summary>
        /// Returns the first loaded command whose 名称 equals 指令名称, or false with a null result when
        /// none does.
        /// </summary>
        public bool Try构建打印指令(string 指令名称, List<string> 参数, out 打印指令 当前打印指令)
        {
            当前打印指令 = null;
            当前打印指令 = m当前打印指令.FirstOrDefault(query => query.名称 == 指令名称);
            if (当前打印指令 == null)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns the empty string instead of null when no command has this name.
        /// </summary>
        public string 获取打印指令(string 指令名称)
        {
            var 当前 = m当前打印指令.FirstOrDefault(query => query.名称 == 指令名称);
            if (当前 == null)
            {
                return "";
            }
            return 当前.指令;
        }


    }
    public class 打印机状态机
    {
        /// <summary>
        /// One queue of commands per 命令序列 element, keyed by its 名称 attribute.
        /// </summary>
        private Dictionary<string, Queue<打印机状态命令>> m打印机命令序列 = new Dictionary<string, Queue<打印机状态命令>>();
        public 打印机状态机(string 状态文件名称)
        {
            LoadXmlConfiger(状态文件名称);
        }

        private void LoadXmlConfiger(string fileName)
        {
            if (File.Exists(fileName))
            {
                XElement doc = XElement.Load(fileName);
                var query = doc.Elements("命令序列");
                foreach (var item in query)
                {
                    if (!item.HasAttributes)
                    {
                        return;
                    }
                    var 命令集合 = item.Elements("命令");
                    if (命令集合 != null && 命令集合.Count() != 0)   //只有在命令不为空的情况下才能添加!
                    {
                        var 状态命令序列 = new Queue<打印机状态命令>();
                        foreach (var temp1 in 命令集合)
                        {
                            var 当前命令 = new 打印机状态命令();
                            if (temp1.Element("名称") != null)
                            {
                                当前命令.命令 = temp1.Element("名称").Value.Trim();
                            }
                            if (temp1.Attribute("步骤") != null)
                            {
                                当前命令.步骤 = temp1.Attribute("步骤").Value.Trim();
                            }
                            // Next-step entries hold only a command name and an optional 条件;
                            // 下一个打印命令 later resolves them against the full queue by name.
                            var 下一步骤 = temp1.Elements("下一命令");
                            if (下一步骤 != null && 下一步骤.Count() > 0)
                            {
                                foreach (var 步骤 in 下一步骤)
                                {
                                    当前命令.步骤命令.Add(new 打印机状态命令()
                                    {
                                        命令 = 步骤.Value.Trim(),
                                        条件 = 步骤.Attribute("条件") != null ? 步骤.Attribute("条件").Value.Trim() : null
                                    });
                                }
                            }
                            if (temp1.Attribute("条件") != null)
                            {
                                当前命令.条件 = temp1.Attribute("条件").Value.Trim();
                            }
                            状态命令序列.Enqueue(当前命令);
                        }

                        // Dictionary.Add throws if two sequences share the same 名称, and the 名称
                        // attribute must be present.
                        m打印机命令序列.Add(item.Attribute("名称").Value.Trim(), 状态命令序列);
                    }
                }
            }
        }
        public Dictionary<string, Queue<打印机状态命令>> 打印机命令序列
        {
            get { return m打印机命令序列; }
        }
        public static 打印机状态命令 下一个打印命令(打印机状态命令 当前命令, Queue<打印机状态命令> 当前命令集合, List<返回状态> 条件)
        {
            // Returns null when there are no current states, which includes the null result of
            // 获取当前状态.
            if (条件 == null || 条件.Count == 0)  //如果未设置任何状态
            {
                return null;
            }
            if (当前命令.步骤命令 == null || 当前命令.步骤命令.Count == 0) //如果命令很本不存在下一步
            {
                return null;
            }
            // Collects the 状态 names of the current states so each branch's 条件 can be checked
            // against them.
            var 当前可能条件值 = 条件.Select(query => query.状态);  //获取当前全部状态!
            // Takes the first branch whose 条件 is among the current state names or is blank; a
            // blank branch listed before a conditional one therefore always wins. For example,
            // with states A and B and branches C then blank, the blank branch is chosen.
            var find步骤 = 当前命令.步骤命令.FirstOrDefault(query => 当前可能条件值.Contains(query.条件) || (query.条件 ?? "").Trim().Length == 0);
            if (find步骤 == null)  //如果所选命令不存在下一步骤
            {
                return null;
            }
            // Looks up the full command by name in the queue without dequeuing anything; returns
            // null when no queue entry has that name.
            return 当前命令集合.FirstOrDefault(query => query.命令 == find步骤.命令);

        }
    }
    public class 打印机状态命令
    {
        private List<打印机状态命令> m下一命令;
        /// <summary>
        /// 步骤命令
        /// </summary>
        public string 步骤
        {
            get;
            set;
        }
        /// <summary>
        /// 状态命令
        /// </summary>
        public string 命令
        {
            get;
            set;
        }
        /// <summary>
        /// 步骤,在执行这个命令后,下一步执行什么!
        /// </summary>
        public List<打印机状态命令> 步骤命令
        {
            // The list is created on first access, so this getter never returns null and the
            // loader can add to it directly.
            get
            {
                if (m下一命令 == null)
                {
                    m下一命令 = new List<打印机状态命令>();
                }
                return m下一命令;
            }
        }
        /// <summary>
        /// 条件,根据不同的条件以判定执行不同的分支文件!
        /// </summary>
        public string 条件
        {
            get;
            set;
        }

    }
    /// <summary>
    /// 打印机基本信息,主要包括品牌和串口信息
    /// </summary>
    public class 打印机基本信息
    {
        /// <summary>
        /// 厂家信息
        /// </summary>
        public string 厂家
        {
            get;
            set;
        }
        public List<产品> 打印机
        {
            get { return m打印机; }
        }
        private List<产品> m打印机 = new List<产品>();
    }
    public class 产品
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string 名称
        {
            get;
            set;
        }
        /// <summary>
        /// 规格
        /// </summary>
        public int 规格
        {
            get;
            set;
        }
        /// <summary>
        /// 端口
        /// </summary>
        public List<string> 端口类型
        {
            get { return m端口类型; }
        }
        private List<string> m端口类型 = new List<string>();
    }
    /// <summary>
    /// 打印机信息列表
    /// </summary>
    public class 打印机信息集合
    {
        private IList<打印机基本信息> m打印机信息 = new List<打印机基本信息>();

        public 打印机信息集合()
        {
            LoadXmlConfiger();
        }
        private void LoadXmlConfiger()
        {
            // The file path is built from the application base directory plus a fixed relative
            // path; without the file the list stays empty.
            string fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintCommand\PrinterFactory.xml";
            if (!File.Exists(fileName))
            {
                return;
            }
            XElement doc = XElement.Load(fileName);
            var query = doc.Elements("打印机");
            foreach (var item in query)  //构建厂家信息
            {
                var 当前厂家 = new 打印机基本信息();
                if (item.Element("厂家") != null)
                {
                    当前厂家.厂家 = item.Element("厂家").Value.Trim();
                }
                string 端口名称 = "";
                var 支持产品名称 = item.Elements("产品");
                if (支持产品名称 != null && 支持产品名称.Count() > 0)
                {
                    foreach (var 品牌 in 支持产品名称)  //构建产品信息
                    {
                        var 产品 = new 产品();
                        // A missing 名称 becomes an empty string rather than null.
                        产品.名称 = 品牌.Element("名称") != null ? 品牌.Element("名称").Value : "";
                        // 规格 defaults to 58 when absent; a value that is not an integer makes
                        // int.Parse throw and stops loading.
                        产品.规格 = int.Parse(品牌.Element("规格") != null ? 品牌.Element("规格").Value : "58");
                        端口名称 = 品牌.Element("端口") != null ? 品牌.Element("端口").Value : "";
                        // Ports are separated by '/', so "USB/COM" yields two entries, and a
                        // missing 端口 yields one empty entry.
                        foreach (string item1 in 端口名称.Split('/'))
                        {
                            产品.端口类型.Add(item1);
                        }
                        当前厂家.打印机.Add(产品);
                    }

                }

                m打印机信息.Add(当前厂家);
            }
        }
        /// <summary>
        /// 只读属性
        /// </summary>
        public IList<打印机基本信息> 打印机基本信息
        {
            get
            {
                return m打印机信息;
            }
        }
    }
    public class 网口只支持9100的打印机集合
    {
        /// <summary>
        /// The single instance is created when the type is first used, so its file is read only
        /// once per application domain.
        /// </summary>
        public static 网口只支持9100的打印机集合 Instance = new 网口只支持9100的打印机集合();
        private IList<string> m网口只支持9100的打印机集合 = new List<string>();
        private 网口只支持9100的打印机集合()
        {
            LoadXmlConfiger();
        }
        private void LoadXmlConfiger()
        {
            string fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintCommand\PrinterOnly9100Names.xml";
            if (!File.Exists(fileName))
            {
                return;
            }
            XElement doc = XElement.Load(fileName);
            var query = doc.Elements("名称");
            foreach (var item in query)
            {
                if (item != null)
                {
                    m网口只支持9100的打印机集合.Add(item.Value.Trim());
                }
            }
        }
        /// <summary>
        /// 只读属性
        /// </summary>
        public IList<string> 网口只支持9100的打印机
        {
            get
            {
                return m网口只支持9100的打印机集合;
            }
        }
        public bool Find(string printName)
        {
            // Matches by substring: the trimmed printer name (null counts as empty) needs only to
            // contain one of the listed names, so a listed "ABC" matches a printer named "ABC-1".
            return m网口只支持9100的打印机集合.FirstOrDefault(query => (printName ?? "").Trim().IndexOf(query) >= 0) != null;
        }
    }

    /// <summary>
    /// 打印机蜂鸣器提醒
    /// </summary>
    public class 打印机基本蜂鸣器
    {
        /// <summary>
        /// 说明
        /// </summary>
        public string 说明
        {
            get;
            set;
        }

        /// <summary>
        /// 指令
        /// </summary>
        public string 指令
        {
            get;
            set;
        }

    }
    public class 打印机蜂鸣器指令集合
    {
        /// <summary>
        /// Sound entries in file order; either field stays null when its element is absent.
        /// </summary>
        private IList<打印机基本蜂鸣器> m打印机信息 = new List<打印机基本蜂鸣器>();
        public 打印机蜂鸣器指令集合()
        {
            LoadXmlConfiger();
        }
        private void LoadXmlConfiger()
        {
            string fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintCommand\PrintSound.xml";
            if (!File.Exists(fileName))
            {
                return;
            }
            XElement doc = XElement.Load(fileName);
            var query = doc.Elements("蜂鸣器");
            foreach (var item in query)
            {
                var 当前 = new 打印机基本蜂鸣器();
                if (item.Element("内容") != null)
                {
                    当前.说明 = item.Element("内容").Value.Trim();
                }
                if (item.Element("命令") != null)
                {
                    当前.指令 = item.Element("命令").Value.Trim();
                }
                m打印机信息.Add(当前);
            }
        }
        /// <summary>
        /// 只读属性
        /// </summary>
        public IList<打印机基本蜂鸣器> 打印机基本信息
        {
            get
            {
                return m打印机信息;
            }
        }
    }
    /// <summary>
    /// 一票一控.
    /// </summary>
    public class 一票一控方案集合
    {
        private IList<string> m方案 = new List<string>();

        public 一票一控方案集合()
        {
            LoadXmlConfiger();
        }
        private void LoadXmlConfiger()
        {
            string fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\PrintCommand\printlist.xml";
            if (!File.Exists(fileName))
            {
                return;
            }
            XElement doc = XElement.Load(fileName);
            // Each 方案编号 element's trimmed text is added in file order.
            var query = doc.Elements("方案编号");
            foreach (var item in query)
            {
                if (item.Value != null)
                {
                    m方案.Add(item.Value.Trim());
                }
            }
        }
        /// <summary>
        /// 只读属性
        /// </summary>
        public IList<string> 打印机基本信息
        {
            get
            {
                return m方案;
            }
        }
    }
}
