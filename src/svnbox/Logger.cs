/*
 * Tracer that also passes each line to App.Log, prefixed with the local time.
 */
using System;

namespace svnbox
{
    public class Logger : Util.Tracer.Tracer 
    {
        public Logger(string fn)
            : base(fn)
        {
        }

        public override void WriteLine(string value)
        {
            base.WriteLine(value);
            App.Log(DateTime.Now.ToString() + " " + value);
        }
    }
}
