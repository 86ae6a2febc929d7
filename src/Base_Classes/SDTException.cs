using System;

namespace UltraWave_Suite
{
    /// <summary>
    /// An error of the program with the module and method it happened in; the message is logged
    /// when it is raised.
    /// </summary>
    public class SDTException : Exception
    {
        public string Module { get; private set; }
        public string Method { get; private set; }

        public SDTException(string Message, string Module, string Method)
            : base(Message)
        {
            this.Module = Module;
            this.Method = Method;
            Log.Instance.LogMsg(Module + "." + Method + ": " + Message, Log.Level.Error);
        }
    }

    /// <summary>
    /// The same error under the name the handheld code uses.
    /// </summary>
    public class GARRALIAException : SDTException
    {
        public GARRALIAException(string Message, string Module, string Method)
            : base(Message, Module, Method)
        {
        }
    }
}
