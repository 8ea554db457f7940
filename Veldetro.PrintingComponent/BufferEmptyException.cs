/*
 * Exception holding only a message, which is passed unchanged to Exception.
 */
using System;

namespace Veldetro.PrintingComponent
{
    public class BufferEmptyException : Exception
    {
        public BufferEmptyException(string message) : base(message)
        {
        }
    }
}
