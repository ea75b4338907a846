// Stand-in for SharpSvn.Security: the authentication hooks svnbox sets on a client.
using System;

namespace SharpSvn.Security
{
    public class SvnAuthentication
    {
        public event EventHandler<SvnUserNamePasswordEventArgs> UserNamePasswordHandlers;

        /// <summary>
        /// svn's --non-interactive already refuses every certificate failure, so a handler that
        /// accepts none changes nothing.
        /// </summary>
        public event EventHandler<SvnSslServerTrustEventArgs> SslServerTrustHandlers;

        /// <summary>Drops the handlers added before it.</summary>
        public void Clear()
        {
            UserNamePasswordHandlers = null;
            SslServerTrustHandlers = null;
        }

        /// <summary>Asks the handlers for the credentials of the next command; null when there is none.</summary>
        internal SvnUserNamePasswordEventArgs AskUserNamePassword()
        {
            if (UserNamePasswordHandlers == null) return null;
            SvnUserNamePasswordEventArgs e = new SvnUserNamePasswordEventArgs();
            UserNamePasswordHandlers(this, e);
            return e;
        }
    }

    public class SvnUserNamePasswordEventArgs : EventArgs
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Save { get; set; }
    }

    public class SvnSslServerTrustEventArgs : EventArgs
    {
        public SvnCertificateTrustFailures AcceptedFailures { get; set; }
        public bool Save { get; set; }
    }

    [Flags]
    public enum SvnCertificateTrustFailures
    {
        None = 0
    }
}
