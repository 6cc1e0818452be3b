using System.Collections.Generic;
using DRAVAREX.Printer;

namespace DRAVAREX
{
    /// <summary>
    /// The line test screen.
    /// </summary>
    public interface ITestPrinterView : IView<TestPrinterPresenter>
    {
        void SetState(PrintMsgArgs args);
        void TestResult(IList<TestLine> Results);
    }
}
