/*
 * Turns file system events under the working copy root into svn operations. Edits queue a delayed
 * commit, creations and deletions run Add and Delete, and renames run Rename. Start builds a
 * recursive watcher whose four events go to the two HandlerSvnFiles overloads, and both overloads
 * lock the Monitor so only one command runs at a time. Paths inside .svn folders are dropped, so
 * svn's own bookkeeping writes start no further commands. Stop disposes the watcher, and Start
 * creates a new one.
 */
using System;
using System.IO;

namespace svnbox
{
    public class Monitor
    {

        private FileSystemWatcher _watchFiles;
        private Svn svn;

        public Monitor( Svn s)
        {
            this.svn = s;
        }

        public static void debug(string s)
        {
            System.Diagnostics.Debug.WriteLine("{Monitor} " + s);
        }

        /// <summary>
        /// Only a failure while enabling events is turned into false; an exception from setting
        /// Path reaches the caller.
        /// </summary>
        public bool  Start()
        {
            
            _watchFiles = new FileSystemWatcher();
            _watchFiles.Path = this.svn.RootPath;
            
            // Size and last write time are watched as well as name changes, so content edits raise
            // Changed, also when the size stays the same. Attribute changes raise nothing.
            _watchFiles.NotifyFilter = NotifyFilters.FileName
                                    | NotifyFilters.DirectoryName;
            _watchFiles.NotifyFilter |= NotifyFilters.Size | NotifyFilters.LastWrite;
            _watchFiles.IncludeSubdirectories = true;
             

            _watchFiles.Changed += new FileSystemEventHandler(HandlerSvnFiles);
            _watchFiles.Created += new FileSystemEventHandler(HandlerSvnFiles);
            _watchFiles.Deleted += new FileSystemEventHandler(HandlerSvnFiles);
            _watchFiles.Renamed += new RenamedEventHandler(HandlerSvnFiles);
            debug("Monitor Up...");
            try
            {
                _watchFiles.EnableRaisingEvents = true;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            
        }

        /// <summary>
        /// Can be called before Start or twice, and the field is cleared even when disposing
        /// throws.
        /// </summary>
        public void Stop()
        {
            debug("Monitor down...");
            try
            {
                if (_watchFiles != null)
                {
                    _watchFiles.EnableRaisingEvents = false;
                    _watchFiles.Dispose();
                }
            }
            catch { }
            _watchFiles = null;

        }


        /// <summary>
        /// Wired to Changed, Created and Deleted. Renamed arrives through the RenamedEventArgs
        /// overload, so it falls to default here.
        /// </summary>
        public void HandlerSvnFiles(object sender, FileSystemEventArgs e)
        {
           
            // One event at a time, as .NET raises them: Mono raises them on several threads at
            // once, and two svn commands on the working copy at once fail on its lock.
            lock (this)
            switch (e.ChangeType)
            {
                case WatcherChangeTypes.Changed:
                    SvnChange(e.FullPath);
                    break;
                case WatcherChangeTypes.Created:
                    SvnCreate(e.FullPath);
                    break;
                case WatcherChangeTypes.Deleted:
                    SvnDelete(e.FullPath);
                    break;
                default: break;
            }

        }

        /// <summary>
        /// A separate overload because Renamed carries the old path in RenamedEventArgs. lock
        /// (this) takes the same lock as the other overload.
        /// </summary>
        public void HandlerSvnFiles(object sender, RenamedEventArgs e)
        {            
            lock (this)
            switch (e.ChangeType)
            {
                case WatcherChangeTypes.Renamed:
                    SvnRename(e.FullPath,e.OldFullPath);
                    break;
                default: break;
            }
        }


        public void SvnChange(string PathFull)
        {
            // The check matches the separator followed by .svn anywhere in the path, so
            // root\.svn\entries and everything below it are ignored.
            if (PathFull.Contains(Path.DirectorySeparatorChar + ".svn"))
                return;

            debug("Invoke_Changed(Commit)");
            this.svn.DelaiedCommit("Changed : "+ PathFull);
            
        }
        public void SvnCreate(string PathFull)
        {
            if (PathFull.Contains(Path.DirectorySeparatorChar + ".svn"))
                return;
            debug("Invoke_Add(Add+Commit)" );
            this.svn.doCommand(SvnCommandType.Add, PathFull, false, true);
            
        }
        public void SvnDelete(string PathFull)
        {
            if (PathFull.Contains(Path.DirectorySeparatorChar + ".svn"))
                return;
            debug("Invoke_Delete(Delete+Commit)");
            this.svn.doCommand(SvnCommandType.Delete, PathFull, false, true);
            
        }
        public void SvnRename(string PathFull,string PathFullOld)
        {
            // Only the new path is checked for .svn.
            if (PathFull.Contains(Path.DirectorySeparatorChar + ".svn") )
                return;
            debug("Invoke_Rename(Remove+Add+Commit)");
            // Both paths travel as one string, new path first, joined by |.
            this.svn.doCommand(SvnCommandType.Rename, PathFull + "|" + PathFullOld, false, true);
           
        }


    }
}
