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
            // Shared for writing: Svn.Stop aborts the monitor thread wherever it is, and a writer
            // aborted here keeps its handle open until it is finalized.
            using (StreamWriter writer = new StreamWriter(new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
                writer.Write(message);
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }
    }
}
