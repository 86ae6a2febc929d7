/*
 * An exception type that carries only an optional message.
 */
using System;

namespace UltraWave_Suite.Exceptions
{
    class ParseException : Exception
    {
        public ParseException()
        {
        }
        public ParseException(string message)
            : base(message)
        {
        }
    }
}
