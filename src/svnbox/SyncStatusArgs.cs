using SharpSvn;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace svnbox
{
    /// <summary>Arguments for the subversion status change event</summary>
    public class SyncStatusArgs : EventArgs
    {
        /// <summary>The repository version</summary>
        public long REPO_version;

        /// <summary>The working copy version</summary>
        public long WC_version;

        /// <param name="wc">The working copy version</param>
        /// <param name="repo">The repository version</param>
        public SyncStatusArgs(long wc, long repo)
        {
            // The two revisions are kept side by side, so handlers can compare them to see whether
            // the working copy lags behind the repository.
            WC_version = wc;
            REPO_version = repo;

        }
    }
}
