namespace QuariRel
{
    /// <summary>
    /// The interface_type values FrmMain tells apart (compared with GM.interface_type).
    /// </summary>
    public static class MyType
    {
        /// <summary>
        /// 5: the pay dialog; the customer's code is typed in and the order sent to the platform.
        /// </summary>
        public const int 表单式正扫 = 5;
        /// <summary>
        /// 7: the order's QR code is made and the process ends without a window.
        /// </summary>
        public const int 自动正扫 = 7;
    }
}
