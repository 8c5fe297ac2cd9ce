/*
 * Records log entries to per-session files and to an optional live sink through one shared static
 * Logger. LogError, LogInfo and the other level methods go through Log, which builds a LogEntry
 * and passes it to Write when its level is at or above fileLevel, and to SendLive when it is at or
 * above liveLevel. Write hands its work to ThreadingHelper.RunInBackground, and that work holds
 * syncRoot. Until ProjectContext reports it is initialized, entries wait in pendingQueue;
 * Initialize then sets both file paths, writes the header and flushes the buffer. Entries that
 * carry an exception also go to a separate error log, and each log folder is trimmed before every
 * append.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

internal sealed partial class Logger
{
    /// <summary>
    /// The instance that every static logging path writes and sends through, so its live sink and
    /// error-log state are shared by those calls.
    /// </summary>
    private static readonly Logger instance;
    /// <summary>
    /// Entries waiting for the live sink; it is filled and drained only inside SendLive, which is
    /// synchronized on the instance.
    /// </summary>
    private static readonly Queue<Logger.LogEntry> liveQueue;
    /// <summary>
    /// Entries that arrived before ProjectContext was initialized; guarded by syncRoot and capped
    /// at 100000, with the oldest dropped first.
    /// </summary>
    private static readonly Queue<Logger.LogEntry> pendingQueue;
    /// <summary>
    /// Guards pendingQueue, the initialization step, and every read and write of the two log files.
    /// </summary>
    private static readonly object syncRoot;
    /// <summary>
    /// Per instance: set once the error log has been created with the header, so later failures
    /// append to it instead of overwriting it.
    /// </summary>
    private bool errorLogStarted;
    private IProjectApi liveApi;
    /// <summary>
    /// Starts true and is cleared on the first failed write, so each Logger reports at most one
    /// write failure.
    /// </summary>
    private bool reportWriteFailure;
    /// <summary>
    /// Becomes true only inside Initialize, after both paths are set and the header is written;
    /// until then Write sends entries to pendingQueue.
    /// </summary>
    private static bool initialized;
    private static string logFilePath;
    private static string errorLogFilePath;
    private static string header;
    /// <summary>
    /// Thresholds compared with &gt;=: an entry at or above liveLevel goes to SendLive, and one at
    /// or above fileLevel goes to Write.
    /// </summary>
    private static Calbedex.Plugins.Core.Logging.LogLevel liveLevel;
    private static Calbedex.Plugins.Core.Logging.LogLevel fileLevel;
    private static Calbedex.Plugins.Core.Logging.LogLevel reserveLevel;

    static Logger()
    {
        Logger.syncRoot = new object();
        Logger.liveLevel = Calbedex.Plugins.Core.Logging.LogLevel.Info;
        Logger.fileLevel = Calbedex.Plugins.Core.Logging.LogLevel.Debug;
        Logger.reserveLevel = Calbedex.Plugins.Core.Logging.LogLevel.Debug;
        Logger.liveQueue = new Queue<Logger.LogEntry>();
        Logger.pendingQueue = new Queue<Logger.LogEntry>();
        Logger.initialized = false;
        Logger.instance = new Logger();
    }

    public Logger()
    {
        this.reportWriteFailure = true;
    }

    /// <summary>
    /// Returns false while ProjectContext.IsInitialized() is false, and initialization is then tried again on
    /// the next write. Callers hold syncRoot, so Initialize runs at most once.
    /// </summary>
    private bool EnsureInitialized()
    {
        bool result;
        if (Logger.initialized)
        {
            result = true;
        }
        else
        {
            if (!ProjectContext.IsInitialized())
            {
                result = false;
            }
            else
            {
                this.Initialize();
                result = true;
            }
        }
        return result;
    }

    private void Initialize()
    {
        // The header is built once and reused when the error log is started.
        Logger.header = Logger.BuildHeader();
        // Each session gets its own file, named from a resolved prefix, the session id and a
        // resolved suffix, inside the folder returned by GetLogDirectory.
        Logger.logFilePath = Path.Combine(Logger.GetLogDirectory(StringResolver.ResolveString(194141834)).FullName, StringResolver.ResolveString(194141885) + ProjectContext.GetSessionId() + StringResolver.ResolveString(194141873));
        // The error log uses its own folder and prefix with the same session id and suffix; it is
        // only created later, by the first entry that has an exception.
        Logger.errorLogFilePath = Path.Combine(Logger.GetLogDirectory(StringResolver.ResolveString(194141860)).FullName, StringResolver.ResolveString(194141785) + ProjectContext.GetSessionId() + StringResolver.ResolveString(194141873));
        // WriteAllText replaces any file already at that path, so the main log always begins with
        // the header.
        File.WriteAllText(Logger.logFilePath, Logger.header);
        // Set before the flush, so a failure while flushing cannot make a later Write run
        // Initialize again and overwrite the file; a failure above this line leaves it false, and
        // the next Write retries.
        Logger.initialized = true;
        // Pending entries are written in arrival order before the entry that triggered
        // initialization, because Write calls WriteToFiles for its own entry only after this
        // returns.
        while (Logger.pendingQueue.Count > 0)
        {
            this.WriteToFiles(Logger.pendingQueue.Dequeue());
        }
    }

    public static Logger GetInstance()
    {
        return Logger.instance;
    }

    /// <summary>
    /// Each line is a resolved label followed by a ProjectContext value. The key/value block
    /// appears only when GetAdditionalLoggingHeaderInfo returns a non-empty collection, and a
    /// resolved closing line always ends the header.
    /// </summary>
    private static string BuildHeader()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine(StringResolver.ResolveString(194141775) + ProjectContext.GetProgramName());
        stringBuilder.AppendLine(StringResolver.ResolveString(194141815) + ProjectContext.GetProgramId());
        stringBuilder.AppendLine(StringResolver.ResolveString(194141722) + ProjectContext.GetBuildVersion());
        stringBuilder.AppendLine(string.Format(StringResolver.ResolveString(194141758), ProjectContext.GetCadProgram()));
        stringBuilder.AppendLine(StringResolver.ResolveString(194141736) + ProjectContext.GetPluginVersionText());
        if (ProjectContext.GetAdditionalLoggingHeaderInfo() != null && ProjectContext.GetAdditionalLoggingHeaderInfo().Count > 0)
        {
            stringBuilder.AppendLine(StringResolver.ResolveString(194140630));
            foreach (var kvp in ProjectContext.GetAdditionalLoggingHeaderInfo())
            {
                stringBuilder.AppendLine(kvp.Key + StringResolver.ResolveString(194122593) + kvp.Value);
            }
        }
        stringBuilder.AppendLine(StringResolver.ResolveString(194140650));
        return stringBuilder.ToString();
    }

    private static Logger.LogEntry CreateEntry(string message, Calbedex.Plugins.Core.Logging.LogLevel level, Exception exception)
    {
        // A null, empty or whitespace message is replaced by the exception's message, or by an
        // empty string when there is no exception; Timestamp is in UTC.
        string content = exception is null ? string.Empty : exception.Message;
        return new Logger.LogEntry
        {
            Message = (string.IsNullOrWhiteSpace(message) ? content : message),
            Failure = exception,
            Timestamp = DateTime.UtcNow,
            Level = level
        };
    }

    /// <summary>
    /// Returns true for a null value after logging, at Debug, the calling method's name with
    /// message; a non-null value returns false and logs nothing.
    /// </summary>
    public static bool NullCheckFailed(object value, string message)
    {
        bool result;
        if (value != null)
        {
            result = false;
        }
        else
        {
            // Frame 1 is the method that called NullCheckFailed; if no method is resolved, ?.
            // leaves the name null, and string concatenation turns it into nothing.
            string name = new StackFrame(1, true).GetMethod()?.Name;
            Logger.Log(StringResolver.ResolveString(194140597) + name + StringResolver.ResolveString(194140501) + message, Calbedex.Plugins.Core.Logging.LogLevel.Debug, null);
            result = true;
        }
        return result;
    }

    /// <summary>
    /// The two checks are independent, so an entry can reach the files, the live sink, both or
    /// neither. It is returned in every case, so callers can still show it with ShowNotification or
    /// ShowErrorDialog.
    /// </summary>
    private static Logger.LogEntry Log(string message, Calbedex.Plugins.Core.Logging.LogLevel level, Exception ex)
    {
        Logger.LogEntry entry = Logger.CreateEntry(message, level, ex);
        bool flag = level >= Logger.fileLevel;
        if (flag)
        {
            Logger.GetInstance().Write(entry);
        }
        bool flag2 = level >= Logger.liveLevel;
        if (flag2)
        {
            Logger.GetInstance().SendLive(entry);
        }
        return entry;
    }

    /// <summary>
    /// LogError and LogFatal both use level Error, and LogTrace uses Fatal. The level names and the
    /// method names do not all match, so check the level argument before changing a call site.
    /// </summary>
    public static Logger.LogEntry LogError(string message, Exception ex)
    {
        return Logger.Log(message, Calbedex.Plugins.Core.Logging.LogLevel.Error, ex);
    }

    public static Logger.LogEntry LogDebug(string message, Exception ex)
    {
        return Logger.Log(message, Calbedex.Plugins.Core.Logging.LogLevel.Debug, ex);
    }

    public static Logger.LogEntry LogInfo(string message, Exception ex)
    {
        return Logger.Log(message, Calbedex.Plugins.Core.Logging.LogLevel.Info, ex);
    }

    public static Logger.LogEntry LogWarning(string message, Exception ex)
    {
        return Logger.Log(message, Calbedex.Plugins.Core.Logging.LogLevel.Warn, ex);
    }

    public static Logger.LogEntry LogFatal(string message, Exception ex)
    {
        return Logger.Log(message, Calbedex.Plugins.Core.Logging.LogLevel.Error, ex);
    }

    public static Logger.LogEntry LogTrace(string message, Exception ex)
    {
        return Logger.Log(message, Calbedex.Plugins.Core.Logging.LogLevel.Fatal, ex);
    }

    /// <summary>
    /// Bypasses Log, so neither fileLevel nor liveLevel is checked and nothing is sent live. Level
    /// stays at the enum's default value, and the entry is written by a fresh Logger that shares
    /// the static queues and paths but has its own failure flag.
    /// </summary>
    public static void LogMethodCall(MethodBase mi, string message)
    {
        Logger.LogEntry entry = new Logger.LogEntry
        {
            Message = message,
            Failure = null,
            Timestamp = DateTime.UtcNow
        };
        new Logger().Write(entry);
    }

    /// <summary>
    /// The whole body runs as a delegate passed to ThreadingHelper.RunInBackground. Any exception
    /// inside it, including one from Initialize or the file calls, lands in the catch below.
    /// </summary>
    private void Write(Logger.LogEntry logStatement)
    {
        ThreadingHelper.RunInBackground(delegate ()
        {
            object obj = Logger.syncRoot;
            try
            {
                // Enter sits before the inner try, so the finally's Exit runs only once the lock
                // is held, and the lock is released before the outer catch runs.
                Monitor.Enter(obj);
                try
                {
                    bool flag = !this.EnsureInitialized();
                    if (flag)
                    {
                        // With no files yet the entry waits. Once the count passes 100000 the
                        // oldest is dropped: the 100001st entry pushes out the first, leaving
                        // 100000.
                        Logger.pendingQueue.Enqueue(logStatement);
                        bool flag2 = Logger.pendingQueue.Count > 100000;
                        if (flag2)
                        {
                            Logger.pendingQueue.Dequeue();
                        }
                        return;
                    }
                    this.WriteToFiles(logStatement);
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }
            catch (Exception ex)
            {
                bool flag3 = this.reportWriteFailure;
                if (flag3)
                {
                    // Cleared before logging because this report goes back through Log and Write;
                    // if that write also fails, the flag stops this Logger from reporting again
                    // and looping.
                    this.reportWriteFailure = false;
                    Logger.Log(StringResolver.ResolveString(194142153), Calbedex.Plugins.Core.Logging.LogLevel.Error, ex);
                }
            }
        });
    }

    /// <summary>
    /// Runs only with syncRoot held, either from Write or from the flush in Initialize.
    /// </summary>
    private void WriteToFiles(Logger.LogEntry loggingEvent)
    {
        // The files get the short form without program info; SendLive uses ToText(true).
        string content = loggingEvent.ToText(false);
        // The folder is trimmed before every append, so it is listed once per entry written.
        Logger.CleanupDirectory(Logger.GetLogDirectory(StringResolver.ResolveString(194141834)));
        File.AppendAllText(Logger.logFilePath, content);
        bool flag = loggingEvent.Failure != null;
        if (flag)
        {
            // The first entry with an exception on this Logger creates the error log with the
            // header, overwriting any file at that path; later entries only append.
            bool flag2 = !errorLogStarted;
            if (flag2)
            {
                File.WriteAllText(errorLogFilePath, Logger.header);
                errorLogStarted = true;
            }
            Logger.CleanupDirectory(Logger.GetLogDirectory(StringResolver.ResolveString(194141860)));
            File.AppendAllText(errorLogFilePath, content);
        }
    }

    /// <summary>
    /// Each call of the returned delegate records through LogFatal, so at Error level, and the
    /// resulting entry is discarded.
    /// </summary>
    public static Action<string, Exception> GetErrorHandler()
    {
        return delegate (string message, Exception exception)
        {
            Logger.LogFatal(message, exception);
        };
    }

    /// <summary>
    /// Replaces the sink used by SendLive and SendRawLive; with null, SendLive still drains its
    /// queue but sends nothing.
    /// </summary>
    public void SetLiveSink(IProjectApi api)
    {
        this.liveApi = api;
    }

    /// <summary>
    /// Holds at most 999 entries, since reaching 1000 drops the oldest one. The queue is built up
    /// even when nothing can be sent yet. Calls are synchronized on the single instance, since log
    /// calls from several threads share the static queue.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    private void SendLive(Logger.LogEntry entry)
    {
        Logger.liveQueue.Enqueue(entry);
        bool flag = Logger.liveQueue.Count >= 1000;
        if (flag)
        {
            Logger.liveQueue.Dequeue();
        }
        // Until ConfigStore reports that it is loaded, entries stay queued and nothing is sent;
        // the first call after loading decides what happens to them.
        bool flag2 = !ConfigStore.IsLoaded();
        if (!flag2)
        {
            bool flag3 = !Logger.IsLiveLoggingEnabled();
            if (flag3)
            {
                // With live logging off, the backlog is discarded rather than kept for later.
                Logger.liveQueue.Clear();
            }
            else
            {
                // Drains every queued entry, oldest first, rendered with program info and passed
                // through StripControlCharacters.
                while (Logger.liveQueue.Count > 0)
                {
                    Logger.LogEntry queued = Logger.liveQueue.Dequeue();
                    try
                    {
                        // Each send is tried on its own and its exception is swallowed, so one
                        // failure doesn't stop the rest; when liveApi is null, ?. skips the call
                        // and the entry is dropped.
                        this.liveApi?.DeleteItem(Logger.StripControlCharacters(queued.ToText(true)));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends the message followed by the full text of the main log, with no ConfigStore or level
    /// check. Before initialization ReadPrimaryLog returns an empty string, so only the message
    /// goes. Failures are recorded through LogFatal instead of being thrown.
    /// </summary>
    public static void SendRawLive(string message)
    {
        try
        {
            Logger.GetInstance().liveApi?.DeleteItem(Logger.StripControlCharacters(message + Logger.ReadPrimaryLog()));
        }
        catch (Exception ex)
        {
            Logger.LogFatal(StringResolver.ResolveString(194140538), ex);
        }
    }

    private static bool IsLiveLoggingEnabled()
    {
        return ConfigStore.GetBooleanValue(Calbedex.Plugins.Core.Config.PluginConfigKey.EnableLiveLogging);
    }

    public static string StripControlCharacters(string text)
    {
        bool flag = text != null;
        // Null stays null; otherwise every match of the resolved pattern is removed.
        return flag ? Regex.Replace(text, StringResolver.ResolveString(194140422), string.Empty) : null;
    }

    public static void ShowNotification(Logger.LogEntry entry)
    {
        Dispatcher2.ShowMessage(entry.Message, string.Empty, MessageButtons.OK, MessageIcon.Asterisk);
    }

    public static void ShowErrorDialog(Logger.LogEntry entry, string title)
    {
        string content = entry.Message;
        // Only null falls back to the resolved default title; an empty string is shown as given.
        bool flag = title == null;
        if (flag)
        {
            title = StringResolver.ResolveString(194140460);
        }
        Dispatcher2.ShowMessage(content, title, MessageButtons.OK, MessageIcon.Error);
    }

    /// <summary>
    /// Holds syncRoot so it cannot read while a write holds the lock. Before Initialize the path is
    /// null, File.Exists returns false, and the result is an empty string.
    /// </summary>
    public static string ReadPrimaryLog()
    {
        object obj = Logger.syncRoot;
        string result;
        lock (obj)
        {
            bool flag = File.Exists(Logger.logFilePath);
            if (flag)
            {
                result = File.ReadAllText(Logger.logFilePath);
            }
            else
            {
                result = string.Empty;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns an empty string until an entry with an exception has created the error log.
    /// </summary>
    public string ReadSecondaryLog()
    {
        object obj = Logger.syncRoot;
        string result;
        lock (obj)
        {
            bool flag = File.Exists(Logger.errorLogFilePath);
            if (flag)
            {
                result = File.ReadAllText(Logger.errorLogFilePath);
            }
            else
            {
                result = string.Empty;
            }
        }
        return result;
    }

    /// <summary>
    /// Builds app-data folder, CAD program name, then subDirName. Initialize and WriteToFiles pass
    /// the same resolved IDs, so cleanup trims the same folder that the log is written to.
    /// </summary>
    private static DirectoryInfo GetLogDirectory(string subDirName)
    {
        string appDataPath = AppDataHelpers.GetAppDataPath();
        string cadProgram = ProjectContext.GetCadProgram().ToString();
        return AppDataHelpers.EnsureDirectory(Path.Combine(new string[]
        {
            appDataPath,
            cadProgram,
            subDirName
        }));
    }

    /// <summary>
    /// Every file in the folder counts, whatever its name. Below 50 files nothing is removed; at 50
    /// or more, the oldest by LastWriteTimeUtc are deleted until 49 remain, which leaves room for
    /// the append that follows. For example, 53 files gives Take(53 - 50 + 1), so 4 deletions.
    /// </summary>
    private static void CleanupDirectory(DirectoryInfo directory)
    {
        FileInfo[] files = directory.GetFiles();
        bool flag = files.Length < 50;
        if (!flag)
        {
            IEnumerable<FileInfo> enumerable = from file in files
                                               orderby file.LastWriteTimeUtc
                                               select file;
            using (IEnumerator<FileInfo> enumerator = enumerable.Take((files.Length - 50 + 1)).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    FileInfo fileInfo = enumerator.Current;
                    File.Delete(fileInfo.FullName);
                }
            }
        }
    }

    /// <summary>
    /// The confirmation is logged at Info after the change, so it is itself filtered by the new
    /// fileLevel and by liveLevel; the stored level is returned.
    /// </summary>
    public static Calbedex.Plugins.Core.Logging.LogLevel SetFileLevel(Calbedex.Plugins.Core.Logging.LogLevel level)
    {
        Logger.fileLevel = level;
        Logger.LogInfo(string.Format(StringResolver.ResolveString(194140373), Logger.fileLevel), null);
        return Logger.fileLevel;
    }

    public static Calbedex.Plugins.Core.Logging.LogLevel GetFileLevel()
    {
        return Logger.fileLevel;
    }

    /// <summary>
    /// Like SetFileLevel, the Info confirmation is checked against the new liveLevel before it can
    /// be sent live.
    /// </summary>
    public static Calbedex.Plugins.Core.Logging.LogLevel SetLiveLevel(Calbedex.Plugins.Core.Logging.LogLevel level)
    {
        Logger.liveLevel = level;
        Logger.LogInfo(string.Format(StringResolver.ResolveString(194140384), Logger.liveLevel), null);
        return Logger.liveLevel;
    }

    /// <summary>
    /// Stores reserveLevel and reports the change at Info, the same way as the other setters.
    /// </summary>
    public static Calbedex.Plugins.Core.Logging.LogLevel SetReserveLevel(Calbedex.Plugins.Core.Logging.LogLevel level)
    {
        Logger.reserveLevel = level;
        Logger.LogInfo(string.Format(StringResolver.ResolveString(194140346), Logger.reserveLevel), null);
        return Logger.reserveLevel;
    }

    /// <summary>
    /// One log record; Log returns it, and Write and SendLive render it through ToText.
    /// </summary>
    public sealed class LogEntry
    {
        public string Message { get; set; }

        public Exception Failure { get; set; }

        public DateTime Timestamp { get; set; }

        public Calbedex.Plugins.Core.Logging.LogLevel Level { get; set; }

        /// <summary>
        /// The first line puts timestamp, level and message into a resolved format.
        /// includeProgramInfo adds the CAD program with language, the plugin version and the
        /// session id, each only when it is non-blank.
        /// </summary>
        public string ToText(bool includeProgramInfo)
        {
            ImportErrors.ImportException ex = null;
            ReflectionTypeLoadException ex2 = null;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format(StringResolver.ResolveString(194142100), this.Timestamp, this.Level, this.Message));
            bool flag = includeProgramInfo;
            if (flag)
            {
                stringBuilder.AppendLine(StringResolver.ResolveString(194142135));
                Calbedex.Plugins.Core.Client.Shared.Models.CadProgram cadProgram = ProjectContext.GetCadProgram();
                bool flag2 = !string.IsNullOrWhiteSpace(cadProgram.ToString());
                if (flag2)
                {
                    stringBuilder.AppendLine(StringResolver.ResolveString(194142041) + cadProgram.ToString() + StringResolver.ResolveString(194124230) + ProjectContext.GetLanguage() + StringResolver.ResolveString(194142026));
                }
                bool flag3 = !string.IsNullOrWhiteSpace(ProjectContext.GetPluginVersionText());
                if (flag3)
                {
                    stringBuilder.AppendLine(StringResolver.ResolveString(194142018) + ProjectContext.GetPluginVersionText() + StringResolver.ResolveString(194142026));
                }
                bool flag4 = !string.IsNullOrWhiteSpace(ProjectContext.GetSessionId());
                if (flag4)
                {
                    stringBuilder.AppendLine(StringResolver.ResolveString(194142058) + ProjectContext.GetSessionId() + StringResolver.ResolveString(194142026));
                }
            }
            // For a failure, an ImportException first adds its Request and Answer, then
            // AppDataHelpers.FormatException renders the exception, and a
            // ReflectionTypeLoadException adds each of its LoaderExceptions after that.
            bool flag5 = this.Failure != null;
            if (flag5)
            {
                stringBuilder.AppendLine(StringResolver.ResolveString(194141974));
                ex = (this.Failure as ImportErrors.ImportException);
                bool flag6 = ex != null;
                if (flag6)
                {
                    stringBuilder.AppendLine(StringResolver.ResolveString(194141985) + ex.Request + StringResolver.ResolveString(194142026));
                    stringBuilder.AppendLine(StringResolver.ResolveString(194141896) + ex.Answer + StringResolver.ResolveString(194142026));
                }
                stringBuilder.AppendLine(StringResolver.ResolveString(194141937));
                stringBuilder.AppendLine(StringResolver.ResolveString(194141974));
                stringBuilder.AppendLine(AppDataHelpers.FormatException(this.Failure));
                ex2 = (this.Failure as ReflectionTypeLoadException);
                bool flag7 = ex2 != null;
                if (flag7)
                {
                    stringBuilder.AppendLine(StringResolver.ResolveString(194141922));
                    foreach (Exception ex3 in ex2.LoaderExceptions)
                    {
                        stringBuilder.AppendLine(AppDataHelpers.FormatException(ex3));
                    }
                }
            }
            return stringBuilder.ToString();
        }
    }
}
