/*
 * Exception raised when printing cannot be carried out; the parameterless form supplies a default
 * Chinese message, the others pass message and inner exception through.
 */
using System;

namespace DRAVAREX.Printer
{
    /// <summary>
    /// 不能进行打印的异常类
    /// </summary>
    public class CanotPrintException : ApplicationException
    {
        public CanotPrintException()
            : base("不能执行打印")
        {
          
        }

        public CanotPrintException(string message)
            : base(message)
        {
           
        }

        public CanotPrintException(string message, Exception inner)
            : base(message, inner)
        {
           
        }
    }
}
