// Stand-in for SharpSvn's argument, target, result, status and error types: only what svnbox uses.
using System;

namespace SharpSvn
{
    public class SvnTarget
    {
        internal readonly string Name;

        internal SvnTarget(string name)
        {
            Name = name;
        }

        /// <summary>
        /// In this stub every string, whether URL or path, becomes a plain SvnTarget whose name is
        /// passed to svn as written; SharpSvn's FromString gives an SvnUriTarget or an
        /// SvnPathTarget instead.
        /// </summary>
        public static SvnTarget FromString(string path)
        {
            return new SvnTarget(path);
        }

        public static SvnTarget FromUri(Uri uri)
        {
            return new SvnUriTarget(uri);
        }
    }

    public class SvnUriTarget : SvnTarget
    {
        public SvnUriTarget(Uri uri)
            : base(uri.AbsoluteUri)
        {
        }
    }

    public class SvnRevision
    {
        public static readonly SvnRevision Head = new SvnRevision("HEAD");

        internal readonly string Name;

        SvnRevision(string name)
        {
            Name = name;
        }
    }

    public enum SvnDepth
    {
        Infinity
    }

    public enum SvnAccept
    {
        Postpone,
        Working
    }

    /// <summary>The item names that svn status prints; "unversioned" is NotVersioned.</summary>
    public enum SvnStatus
    {
        None, NotVersioned, Normal, Added, Missing, Deleted, Replaced, Modified, Merged,
        Conflicted, Ignored, Obstructed, External, Incomplete
    }

    public class SvnClientArgs
    {
        public bool ThrowOnError { get; set; } = true;
    }

    public class SvnUpdateArgs : SvnClientArgs { }

    public class SvnCleanUpArgs : SvnClientArgs { }

    public class SvnAddArgs : SvnClientArgs { }

    public class SvnDeleteArgs : SvnClientArgs
    {
        public bool Force { get; set; }
    }

    public class SvnCommitArgs : SvnClientArgs
    {
        public string LogMessage { get; set; }
        public SvnDepth Depth { get; set; } = SvnDepth.Infinity;
    }

    public class SvnStatusArgs : SvnClientArgs
    {
        public SvnDepth Depth { get; set; } = SvnDepth.Infinity;
        public bool RetrieveRemoteStatus { get; set; }
        public SvnRevision Revision { get; set; }
    }

    public class SvnInfoEventArgs : EventArgs
    {
        public long LastChangeRevision { get; }

        internal SvnInfoEventArgs(long lastChangeRevision)
        {
            LastChangeRevision = lastChangeRevision;
        }
    }

    public class SvnCommitResult
    {
        public long Revision { get; }

        internal SvnCommitResult(long revision)
        {
            Revision = revision;
        }
    }

    public class SvnStatusEventArgs : EventArgs
    {
        public string FullPath { get; }
        public SvnStatus LocalContentStatus { get; }
        public SvnStatus RemoteContentStatus { get; }

        internal SvnStatusEventArgs(string fullPath, SvnStatus local, SvnStatus remote)
        {
            FullPath = fullPath;
            LocalContentStatus = local;
            RemoteContentStatus = remote;
        }
    }

    public enum SvnErrorCode
    {
        SVN_NO_ERROR = 0,
        SVN_ERR_WC_NOT_WORKING_COPY = 155007,
        SVN_ERR_RA_UUID_MISMATCH = 170009
    }

    public class SvnException : Exception
    {
        public SvnErrorCode SvnErrorCode { get; }

        public SvnException(string message, SvnErrorCode code)
            : base(message)
        {
            SvnErrorCode = code;
        }
    }
}
