// Stand-in for SharpSvn's SvnRepositoryClient: creates repositories with Debian's svnadmin.
using System;

namespace SharpSvn
{
    public class SvnRepositoryClient : IDisposable
    {
        string configDir;

        /// <summary>The folder whose configuration files svnadmin reads.</summary>
        public void LoadConfiguration(string path)
        {
            configDir = path;
        }

        public bool CreateRepository(string path)
        {
            if (configDir == null) SvnProcess.Run("svnadmin", new[] { "create", path });
            else SvnProcess.Run("svnadmin", new[] { "create", "--config-dir", configDir, path });
            return true;
        }

        public void Dispose()
        {
            configDir = null;
        }
    }
}
