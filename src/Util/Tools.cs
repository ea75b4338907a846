using System;
using System.Text.RegularExpressions;
using System.IO;

namespace Util
{
    /// <summary>
    /// Some tools made and used in this project as helper functions, but should be useful for future use.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Takes a string and arrange it to be a profile name
        /// </summary>
        /// <param name="input"> Profile name to arrange</param>
        /// <returns> Arranged profile name</returns>
        public static string ArrangeProfileName(string input)
        {
            // arrange name for profile

            // make string safe for file names
            string regexSearch = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // The regex is rebuilt on every call. It matches any single character that is invalid
            // in a file name or path.
            Regex r = new Regex(string.Format("[{0}]", Regex.Escape(regexSearch)));

            // make `\` and `/` acceptable
            // this way profile name will be folder hierarcy like
            // `Projects\Net\Monitoring App`
            
            //trim fist for speed 
            string s = input.Trim().Replace(@"\", "_").Replace(@"/", "_");
            // Slashes are already underscores at this point, so the result is one flat name. For
            // example, " Projects\Net\Monitoring App " becomes "Projects_Net_Monitoring App".
            s = r.Replace(s, "_");
            return s;
        }

    }
}
