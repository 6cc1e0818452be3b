/*
 * A plain property bag for one payment line: the payment number, the payment mode, rate, paid,
 * change and real amounts, and voucher and member-card details. Its value-type members are
 * non-nullable, so they start at zero and the char flag starts at '\0' until code sets them.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
namespace PrinterMOD
{
	public  class cybr_net_u_pay_detail
	{
        public int int_flowid { get; set; }

        public int int_printid { get; set; }

        public string ch_payno { get; set; }

        public string ch_paymodeno { get; set; }

        /// <summary>
        /// num_rate and the amounts that follow are non-nullable decimals, so a missing value
        /// cannot be told apart from zero.
        /// </summary>
        public decimal num_rate { get; set; }

        public decimal num_payamount { get; set; }

        public decimal num_change { get; set; }

        public decimal num_change_rmb { get; set; }

        public decimal num_amount_diff { get; set; }

        public decimal num_realamount { get; set; }

        public decimal num_face { get; set; }

        public string vch_voucherno { get; set; }

        public string vch_membername { get; set; }

        public decimal num_card_remain { get; set; }

        /// <summary>
        /// As a non-nullable char, the flag holds '\0' until code assigns it.
        /// </summary>
        public char ch_hqflag { get; set; }

        public string vch_computer { get; set; }

        public string vch_memo { get; set; }

        public string vch_cardno { get; set; }

        public string vch_no { get; set; }

        public string vch_paymode { get; set; }

		public cybr_net_u_pay_detail()
		{
		}
	}
}
