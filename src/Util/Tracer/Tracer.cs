using System;
using System.Diagnostics;
using System.IO;

namespace Util.Tracer
{
    /// <summary>
    /// Trace listener that appends every line it is given to one file.
    /// </summary>
    public class Tracer : TraceListener
    {
        private string fileName;

        public Tracer(string fileName)
        {
            this.fileName = fileName;
        }

        public override void Write(string message)
        {
            File.AppendAllText(fileName, message);
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }
    }
}
