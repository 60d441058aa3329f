// Stands in for NModbus4's SlaveException (the library isn't served here): a slave answered with an exception code.
using System;

namespace Modbus
{
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte exceptionCode)
            : base(string.Format("Function code {0}: the slave answered with exception code {1}", functionCode, exceptionCode))
        {
            FunctionCode = functionCode;
            SlaveExceptionCode = exceptionCode;
        }

        public byte FunctionCode { get; }

        public byte SlaveExceptionCode { get; }
    }
}
