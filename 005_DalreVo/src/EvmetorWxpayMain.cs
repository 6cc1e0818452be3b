/*
 * Runs one payment request from a caller. It checks the passed WxPayInfo, fills defaults and logs
 * key values, then applies overrides from files beside the executable to the server address and
 * the proxy flag. It then hands the request to FrmMain according to interface_type. The settings
 * land in static GParam fields, which stay set for later calls in the same process. A
 * WxReturnToProduct is created first, passed to FrmMain and FrmWaitWx, and returned at the end, so
 * a validation failure yields it unfilled.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace DalreVo
{
    public class EvmetorWxpayMain
    {
        /// <summary>
        /// 主函数，界面显示用无模式对话框，数据返回后显示关闭按钮，
        /// 无模式对话框无法捕获esc,但用的父窗体捕获了，通过一个主窗体隐藏后，发送esc关闭
        /// 这个方式没用了，因为主窗体是隐藏后，子窗体不响应鼠标操作，点击回车也不行，所以不采用
        /// </summary>
        /// <param name="payinfo">传入支付参数</param>
        /// <returns></returns>
        public WxReturnToProduct Main(WxPayInfo payinfo)
        {
            GLog.WLog("--------------------------------");
            // This is a process-wide ServicePointManager setting that governs connections opened
            // after this point, so it is set before any request goes out.
            ServicePointManager.DefaultConnectionLimit = 2000; ////每个主机关联的最大 HTTP 连接数

            WxReturnToProduct product = new WxReturnToProduct();
            // ValidParam has already shown its message for the first failed check, so the caller
            // gets back the new, unfilled product.
            if (!ValidParam(payinfo))
            {
                return product;
            }

            // Any passed payc_ver is overwritten with this assembly's file version from GetAppVer.
            payinfo.payc_ver = GetAppVer();
            //机构号防错
            if (string.IsNullOrEmpty(payinfo.branch_no))
            {
                payinfo.branch_no = "99";
            }
            //锁防错
            if (string.IsNullOrEmpty(payinfo.softdog_id))
            {
                payinfo.softdog_id = "00000000";
            }

            //如果不存在，取默认值，是此类的默认值，如果存在则取，用户的调用值
            if (payinfo.RandomNoLen > 2)
            {
                // Only values above 2 replace the shared length. For example, 6 sets
                // GParam.RandomNoLen to 6, while 0, 1 or 2 leave whatever the static already
                // holds, which is 2 unless an earlier call in this process changed it.
                GParam.RandomNoLen = payinfo.RandomNoLen;
            }

            // The address is logged only when, after trimming and lowercasing, it differs from the
            // built-in default host.
            if (payinfo.wxpay_serverip.Trim().ToLower() != "pay.sissyun.com.cn")
            {
                GLog.WLog("传入的server_ip:" + payinfo.wxpay_serverip);
            }
            string randFname = "QuariRelIp.txt";
            string fileri = Path.Combine(Application.StartupPath, randFname);
            // A QuariRelIp.txt beside the executable replaces the passed server address with its
            // trimmed text, whatever the caller sent.
            if (File.Exists(fileri))
            {
                GLog.WLog("存在文件:" + randFname);
                payinfo.wxpay_serverip = File.ReadAllText(fileri).Trim();
                GLog.WLog(" server_ip被改为:" + payinfo.wxpay_serverip);
            }

            if (!string.IsNullOrEmpty(payinfo.out_trade_no))
            {
                GLog.WLog("传入的out_trade_no:" + payinfo.out_trade_no);
            }
            GLog.WLog("传入的total_fee:" + payinfo.total_fee);
            GLog.WLog("传入的refund_fee:" + payinfo.refund_fee);


            //如果业务员号没有值，则取值门店号的值
            if (string.IsNullOrEmpty(payinfo.device_info) && !string.IsNullOrEmpty(payinfo.branch_no))
            {
                payinfo.device_info = payinfo.branch_no;
            }

            GParam.EnableQueryOrderBtn = payinfo.EnableQueryOrderBtn.ToString();
            GParam.WindowMax = payinfo.WindowMax.ToString();
            // This is reset to true on every call so that a false read by an earlier call does not
            // carry over, and only the config file below can turn it off.
            GParam.proxy_usesystemdefault = true;
            string saveFilePath = Path.Combine(Application.StartupPath, "QuariRel.exe.config");
            if (File.Exists(saveFilePath))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(saveFilePath);
                    // Only a proxy element whose usesystemdefault attribute reads "false"
                    // (ignoring case and spaces) clears the flag. A missing file, node or
                    // attribute, or a load error (which is logged), keeps it true.
                    XmlNode node = doc.SelectSingleNode("configuration/system.net/defaultProxy/proxy");
                    if (node != null && node.Attributes["usesystemdefault"] != null && node.Attributes["usesystemdefault"].Value.Trim().ToLower() == "false")
                    {
                        GParam.proxy_usesystemdefault = false;
                        GLog.WLog("proxy_usesystemdefault false");
                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("读取exReadOrgCfg出错：" + ex);
                }
            }


            FrmMain main = new FrmMain(payinfo,product);
            // interface_type selects the action: 0 shows the form modally, 2 runs barcode pay, 3
            // queries the order, 5 cancels and 6 pays directly. Any other value only constructs
            // the form and returns the product as it stands.
            if (payinfo.interface_type == 0)
            {
                main.ShowDialog();
            }
            else if (payinfo.interface_type == 2)
            {
                main.ScanBarCodePay();
                main.EnvExit();
            }
            else if (payinfo.interface_type == 3)//查询订单交易状态
            {
                string imgPath = string.Empty;
                // The QR image is generated from code_url, and its path comes back through imgPath
                // into the product before the query runs.
                FrmMain.GenQrCodeFromUrl(payinfo.code_url, payinfo.out_trade_no,out imgPath);
               product.qr_code_img_full_name = imgPath;
                WxPayInfo mainModel = main.MakeModel(payinfo);
                // The wait form is used here only for its QueryCore call, built with the payquery
                // trade type and the model from MakeModel.
                FrmWaitWx wait = new FrmWaitWx(payinfo, mainModel, MyTradeType.payquery, product);
                WxPayReturnInfo retinfo = wait.QueryCore();
                if (retinfo == null)
                {
                    GLog.WLog("查询时retinfo为NULL");
                }

                // Fields are copied only when both return_code and result_code are SUCCESS after
                // trimming and uppercasing. Otherwise, including a null reply, the product keeps
                // its prior values and nothing is written to the result ini.
                if (retinfo != null && !string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS"
                    && !string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                {

                    if (!string.IsNullOrEmpty(retinfo.out_trade_no))
                    {
                        product.out_trade_no = retinfo.out_trade_no;
                    }
                    if (!string.IsNullOrEmpty(retinfo.transaction_id))
                    {
                        product.transaction_id = retinfo.transaction_id;
                    }
                    // A reply amount that TryInt turns into 0 or less leaves the product's
                    // total_fee unchanged.
                    if (SIString.TryInt(retinfo.total_fee) > 0)
                    {
                        product.total_fee = SIString.TryInt(retinfo.total_fee);
                    }
                    if (!string.IsNullOrEmpty(retinfo.time_end))
                    {
                        product.time_end = retinfo.time_end;
                    }

                    // A blank or missing trade_state counts as NOTPAY; a reply of " success "
                    // becomes "SUCCESS".
                    string wxtrade_state = "NOTPAY";
                    if (!string.IsNullOrEmpty(retinfo.trade_state) && !string.IsNullOrEmpty(retinfo.trade_state.Trim()))
                    {
                        wxtrade_state = retinfo.trade_state.Trim().ToUpper();
                    }
                    SIIniFile.SetLocalSysParam("Wxpay", "trade_state", wxtrade_state, GParam.ResultIniFullName);
                    product.trade_state = wxtrade_state;
                    if (wxtrade_state == "SUCCESS")
                    {
                        // Only a SUCCESS state clears _isCancel on the form before EnvExit runs.
                        main._isCancel = false;//成功则关闭
                    }
                }
                main.EnvExit();
            }
            else if (payinfo.interface_type == 5)
            {
                main.TransCancel();
                main.EnvExit();
            }
            else if (payinfo.interface_type == 6)
            {
                //直接对数支付
                main.CreatePayOnly();
                main.EnvExit();
            }
            return product;

        }

        /// <summary>
        /// 系统级验证参数，第二层验证应该在业务级验证
        /// </summary>
        /// <param name="payinfo"></param>
        /// <returns></returns>
        private bool ValidParam(WxPayInfo payinfo)
        {
            // Checks run in this order, and the first failure shows its message and returns false,
            // so the caller sees only one problem per call.
            if (payinfo == null)
            {
                MessageBox.Show("主参数不能为null");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.wxpay_serverip))
            {
                MessageBox.Show("wxpay_serverip不能为空");
                return false;
            }

            if (string.IsNullOrEmpty(payinfo.sell_way))
            {
                MessageBox.Show("sell_way不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.app_name))
            {
                MessageBox.Show("app_name 产品简称不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.softdog_id))
            {
                MessageBox.Show("softdog_id 锁号不能为空，取不到请传8个0。‘00000000’");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.flow_no))
            {
                MessageBox.Show("flow_no 流水号不能为空");
                return false;
            }

            if (string.IsNullOrEmpty(payinfo.branch_no))
            {
                MessageBox.Show("branch_no 门店号(机构号)不能为空");
                return false;
            }

            //正扫并且符合条件,这个是正扫的验证方式，
            if (!string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.ToUpper() == "A" && payinfo.total_fee <= 0)
            {
                MessageBox.Show("total_fee不能为0");
                return false;
            }

            if (string.IsNullOrEmpty(payinfo.mch_id) && string.IsNullOrEmpty(payinfo.sub_mch_id))
            {
                MessageBox.Show("mch_id或sub_mch_id不能同时为空！");
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.body))
            {
                MessageBox.Show("body 订单标题不能为空，以'条码支付-'开头");
                return false;
            }
            //交易编号，主件编号，必须有其中一个
            if ((payinfo.interface_type == 0 && !string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.ToUpper() == "B") ||       //反扫
                (payinfo.interface_type == 3 ||                                             //查询
                payinfo.interface_type == 5))                                               //撤销
            {
                // For interface 0 with sell way B, and for interfaces 3 and 5, at least one of the
                // two order ids must be present.
                if (string.IsNullOrEmpty(payinfo.out_trade_no) && string.IsNullOrEmpty(payinfo.transaction_id))
                {
                    string mess = "out_trade_no 或 transaction_id 不能为空";
                    MU.ShowOK_top(mess);
                    return false;
                }
            }
            //直接支付的验证
            if (payinfo.interface_type == 6 )
            {
                if (string.IsNullOrEmpty(payinfo.auth_code) )
                {
                    string mess = "auth_code（手机条码） 不能为空";
                    MU.ShowOK_top(mess);
                    return false;
                }
            }
            return true;
        }

        public static string GetAppVer()
        {
            // This value is returned unchanged when the attribute is missing or reading it throws,
            // since the catch swallows every exception.
            string ver = "1.0.0.0";
            try
            {
                // The lookup finds AssemblyFileVersionAttribute on this assembly, ignoring
                // inherited attributes, and uses the first match.
                object[] objs = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
                if (objs.Length > 0)
                {
                    ver = ((System.Reflection.AssemblyFileVersionAttribute)objs[0]).Version;
                }
            }
            catch { }
            return ver;
        }
    }
}
