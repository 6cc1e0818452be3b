namespace DRAVAREX.Printer
{
    /// <summary>
    /// Runs the printers of the projects (ClientConfig.Instance.PrinterManager). Its members come
    /// with the printing engine.
    /// </summary>
    public class PrinterManager
    {
    }
}
