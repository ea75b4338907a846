/*
 * Wraps SharpSvn operations on one working copy rooted at RootPath and checked out from Host. Each
 * public operation asks Client for a fresh SvnClient and disposes it with a using block; when
 * NetworkAvailable is false, Client yields null and the operation returns false or null at once.
 * Credentials come from User and Pass through an authentication callback. Most operations catch
 * SvnException and other exceptions, log them through debug and report failure as false instead of
 * throwing; the two Info overloads have no catch.
 */
using System;

using SharpSvn;
using System.Diagnostics;

namespace svnbox
{
    public class SvnCommand
    {
        /// <summary>
        /// Holds the last client built by Client; each caller disposes it through its own using
        /// block.
        /// </summary>
        SvnClient cl;

        /// <summary>
        /// Local root of the working copy, used by Commit, CleanUp and CheckOut and compared
        /// against in Update; Host below is the repository URL that CheckOut reads.
        /// </summary>
        public string RootPath;
        public string User;
        public string Pass;
        public string Host;

        /// <summary>
        /// Gate checked by Client; while false, every operation short-circuits without touching the
        /// network.
        /// </summary>
        public bool NetworkAvailable;

        static void debug(string s)
        {
            Debug.WriteLine("{SvnCommand} " + s);
        }
        /// <summary>
        /// Logs the exception message and, when present, one level of inner exception message.
        /// </summary>
        static void debug(string source, Exception s)
        {
            Debug.WriteLine("{SvnCommand} "+source + " "+s.Message);
            if (s.InnerException != null) Debug.WriteLine("{SvnCommand} " + source + " InnerEx : " + s.InnerException.Message); 
        }

        public SvnClient Client()
        {
            if (!NetworkAvailable) return null;

            cl = new SvnClient();
            // Server certificate callback: AcceptedFailures None accepts no certificate failures,
            // and Save false keeps that decision from being stored.
            cl.Authentication.SslServerTrustHandlers += delegate(object sender, SharpSvn.Security.SvnSslServerTrustEventArgs e)
            {
                e.AcceptedFailures = SharpSvn.Security.SvnCertificateTrustFailures.None;
                e.Save = false;
            };
            cl.Authentication.Clear();
            // The callback reads User and Pass when the server asks, so it uses the field values
            // current at that moment; Save true lets SharpSvn store the credentials.
            cl.Authentication.UserNamePasswordHandlers +=
                delegate(object sender, SharpSvn.Security.SvnUserNamePasswordEventArgs e)
                {
                    e.UserName = User; e.Password = Pass;
                    e.Save = true;
                };

            return cl;
        }


        public SvnInfoEventArgs Info(string sPath)
        {
            SvnInfoEventArgs ret = null;
            using ( SvnClient sc = Client())
            {
                // Returning inside the using block is fine here because a using statement skips
                // disposal of a null resource.
                if (sc == null) return null;

                // There is no try/catch, so errors from GetInfo reach the caller, unlike in the
                // other operations.
                sc.GetInfo(SvnTarget.FromString(sPath), out ret);
            }
            return ret;

        }

        public SvnInfoEventArgs Info(Uri uri)
        {
            SvnInfoEventArgs ret = null;
            using (SvnClient sc = Client())
            {
                if (sc == null) return null;
                sc.GetInfo(SvnTarget.FromUri(uri), out ret);
            }

                return ret;

        }

        /// <summary>
        /// Commits everything under RootPath recursively with the given log message, and returns
        /// true only when SharpSvn reports success.
        /// </summary>
        public bool Commit(string commitLog = "AnonymeCommit")
        {
            using (SvnClient sc = Client())
            {
                if (sc == null) return false;

                try
                {
                    SvnCommitResult svr;
                    // ThrowOnError makes failures surface as an SvnException, handled below,
                    // rather than as a false return.
                    if (sc.Commit(RootPath, new SvnCommitArgs()
                            {
                                LogMessage = commitLog,
                                Depth = SvnDepth.Infinity,
                                ThrowOnError = true                            
                            },
                            out svr))
                    {
                        // svr can be null when there was nothing to commit, so the revision is
                        // logged only when it is present.
                        if (svr != null)
                            debug("PostCommitRevision: " + svr.Revision.ToString());
                        return true;
                    }
                    else debug("Commit failed !");
                }
                catch (SvnException exs)
                {
                    debug("SvnCommit Error : ", exs);
                }
                catch (Exception ex1)
                {
                    debug("SvnCommit Error1 :", ex1);
                }
               
            }
            return false;
        }

        public bool Update(string sPath)
        {
            using(SvnClient sc = Client())
            {
                if (sc == null) return false;

                try
                {
                    // Default SvnUpdateArgs brings sPath to HEAD; the comparison with RootPath
                    // only changes the log message.
                    if (sc.Update(sPath, new SvnUpdateArgs()))
                    {
                        if (sPath == RootPath) debug("Update success - now your ROOT WC is HEAD versioned....");
                        else debug("Update object success "+sPath);
                        return true;
                    }
                }
                catch (SvnException exs)
                {
                    debug("SvnUpdate Error :", exs);
                }
                catch (Exception ex1)
                {
                    debug("SvnUpdate Error1 :", ex1);
                }
                return false;
            }

        }

        public bool CleanUp()
        {
            using (SvnClient sc = Client())
            {
                if (sc == null) return false;

                try
                {
                    // Cleanup always targets RootPath and releases working-copy locks left by
                    // interrupted operations.
                    if (sc.CleanUp(RootPath, new SvnCleanUpArgs()))
                    {
                        return true;
                    }
                }
                catch (SvnException exs)
                {
                    debug("SvnCleanUp Error :" + exs.Message);
                }
                catch (Exception ex1)
                {
                    debug("SvnCleanUp Error1 :", ex1);
                }
                return false;
            }

        }

        public bool CheckOut()
        {
            using (SvnClient sc = Client())
            {
                if (sc == null) return false;

                try
                {
                    // new Uri(Host) throws on a malformed Host; that exception lands in the
                    // generic catch and the method returns false.
                    sc.CheckOut(new SvnUriTarget(new Uri(Host)), RootPath);
                    debug("Checkout success has applied ......");
                return true;

                }
                catch (SvnException exs)
                {
                    debug("SvnCheckout Error :", exs);
                }
                catch (Exception ex1)
                {
                    debug("SvnCheckout Error1 :", ex1);
                }
                return false;
            }
        
        }

        /// <summary>
        /// Renames in two steps: the old path is scheduled for deletion, then the new path for
        /// addition. An exception from either call is logged and yields false.
        /// </summary>
        public bool Rename(string sPath, string sOldPath)
        {
                using (SvnClient sc = Client())
                {
                if (sc == null) return false;

                    try
                    {
                        sc.Delete(sOldPath);
                        sc.Add(sPath);
                        debug("Rename " + sPath);
                        return true;
                    }
                    catch (Exception ex1)
                    {
                        debug("SvnMove Exception ", ex1);
                    }
                }
           
         return false;
        }


        public bool Resolve(string sPath, SvnAccept acpt)
        {
            using (SvnClient sc = Client())
            {
                if (sc == null) return false;

                try
                {
                    // acpt picks which version is kept for the conflicted path, for example
                    // SvnAccept.MineFull or SvnAccept.TheirsFull.
                    if (sc.Resolve(sPath, acpt))
                    {
                        
                        return true;
                    }
                }
                catch (SvnException exs)
                {
                    debug("SvnResolve Error :" + exs.Message);
                }
                catch (Exception ex1)
                {
                    debug("SvnResolve Error1 :", ex1);
                }

                return false;
            }
        }
        

        public bool IsWorkingCopy(string path)
        {
            using (SvnClient sc = Client())
            {
                if (sc == null) return false;

                Uri u;
                try
                {
                     // A versioned path resolves to its repository URI; an unversioned path gives
                     // null or throws, and either way the result is false.
                     u = sc.GetUriFromWorkingCopy(path);
                    return u != null;
                }
                catch (SvnException exs)
                {
                    debug("IsWorkingCopy Error :", exs);
                }
                catch (Exception ex1)
                {
                    debug("IsWorkingCopy Error1 :", ex1);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Add to repository
        /// </summary>
        public bool Add(string sPath)
        {
            using (SvnClient sc = Client())
            {
                if (sc == null) return false;

                try
                {
                    // Only schedules sPath for addition; it reaches the repository at the next
                    // Commit.
                    if (sc.Add(sPath, new SvnAddArgs()))
                    {
                        debug("Added " + sPath);
                        return true;
                    }
                }
                catch(SvnException exs)
                {
                    debug("SvnAdd Exception ",exs);
                }
                catch(Exception ex1){
                    debug("SvnAdd Error1 :", ex1);
                }
            }
            return false;
        }

        public bool Delete(string sPath)
        {
            using (SvnClient sc = Client())
            {
                if (sc == null) return false;

                try
                {
                    // Plain delete: SVN refuses paths with local modifications, which ends in the
                    // catch and a false return.
                    if (sc.Delete(sPath, new SvnDeleteArgs()))
                    {
                        debug("Deleted " + sPath);
                        return true;
                    }
                }
                catch(SvnException exs)
                {
                    debug("SvnDelete Exception ",exs);
                }
                catch(Exception ex1)
                {
                    debug("SvnDelete Error1 :", ex1);
                }
            }
            return false;
        }


        public bool ForceDelete(string sPath)
        {
            using ( SvnClient sc = Client())
            {
                if (sc == null) return false;

                try
                {
                    // Force=true lets the delete go through even when the item has local
                    // modifications.
                    if (sc.Delete(sPath, new SvnDeleteArgs()
                    {
                        Force = true
                    }))
                    {
                        debug("ForceDeleted " + sPath);
                        return true;
                    }


                }
                catch (SvnException exs)
                {
                    debug("SvnForceDelete Exception ", exs);
                }
                catch (Exception ex1)
                {
                    debug("SvnForceDelete Error1 :", ex1);
                }
            }
            return false;
        }


    }
}
