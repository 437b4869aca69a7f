/*
 * Runs calculation jobs in a separate worker process and talks to it through a named pipe.
 * EnsureStarted records a batch id, launches the current executable with --server, the pipe name
 * and this process's pid, and connects as the pipe client. RunService then sends a command such as
 * RUN|ELASTIC and waits for the reply. It returns false for a stale batch id, an empty reply, an
 * ERR| reply or any exception. Job data travels through temp files named with the client's pid.
 * Stop drops the pipe and kills the worker, and DeleteJobFiles removes the temp files.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Windows;

namespace SharedLib.Backend
{
    /// <summary>
    /// Result of one tension run. Run_GetZugLast.Run writes it as JSON into the tension swap file
    /// and the client reads it from there. Versuche holds the number of GetTension calls that
    /// threw, from 0 to 10. The result fields keep their defaults whenever Erfolg is false.
    /// </summary>
    [Serializable]
    public sealed class TensionAusgabeDataClass
    { 
        public bool Erfolg { get; set; }
        public string FehlerText { get; set; }
        public int Versuche { get; set; }
        public double[] AnkerZugkraft { get; set; }
        public double MaxZuglast { get; set; }
        public double SummeZuglast { get; set; }
        public double[] SchwerpunktZuglast { get; set; }

        public double SummeDrucklast { get; set; }
        public double[] SchwerpunktDrucklast { get; set; }

        public bool ZugkraftSchwerpunktvorhanden { get; set; }
        public bool DruckkraftSchwerpunktvorhanden { get; set; }

        public double Betondehnung_max { get; set; }
        public double Druckspannung_max { get; set; }
        public double[] Druckspannung_max_Koord { get; set; }

        public double NullinieA { get; set; }
        public double NullinieB { get; set; }
    }
}


namespace SharedLib.Backend
{
    public static class JobHandler
    {
        private const string ServerArg = "--server";

        private static Process _anchorDesignServicePID;

        public static string PipeNameBaseName = "AnchorDesignWorkerPipe_";
        /// <summary>
        /// The name includes the client's pid, so several running instances use separate pipes. The
        /// worker rebuilds the same name from the parent pid it is given.
        /// </summary>
        public static string PipeName = $"{PipeNameBaseName}{Process.GetCurrentProcess().Id}";

        public static string swapDataElasBaseName = "swapData_";
        public static string PlateStressBaseName = "PlateStress_";
        public static string concretePathBaseName = "ConcreteStress_";
        public static string swapDataTensBaseName = "swapTension_";

        /// <summary>
        /// These initializers use this process's pid. In the worker, ServerPipeline.Run overwrites
        /// all four with the parent's pid, so both processes point at the same files.
        /// </summary>
        public static string swapDataElas = Path.Combine(AppStatics.dateispeichernpfad, $"{swapDataElasBaseName}{Process.GetCurrentProcess().Id}.tmp");
        public static string PlateStress = Path.Combine(AppStatics.dateispeichernpfad, $"{PlateStressBaseName}{Process.GetCurrentProcess().Id}.tmp");
        public static string concretePath = Path.Combine(AppStatics.dateispeichernpfad, $"{concretePathBaseName}{Process.GetCurrentProcess().Id}.tmp");
        public static string swapDataTens = Path.Combine(AppStatics.dateispeichernpfad, $"{swapDataTensBaseName}{Process.GetCurrentProcess().Id}.tmp");








        /// <summary>
        /// The lock serializes RunServiceCore, so only one write-then-read exchange is on the pipe
        /// at a time. Replies therefore cannot get mixed between callers.
        /// </summary>
        private static readonly object _lock = new object();

        private static NamedPipeClientStream _NamedPipeclient;
        /// <summary>
        /// Calls whose batch id no longer matches this value are refused. For example, after
        /// EnsureStarted(5), a queued RunService call with id 4 returns false without touching the
        /// pipe.
        /// </summary>
        public static int _activeBatchID = 0;

        public static void EnsureStarted(int BatchID)
        {
            // The id is set first, so calls from older batches are rejected even if starting the
            // worker or connecting below throws.
            _activeBatchID = BatchID;
            // Start worker if missing
            if (_anchorDesignServicePID == null || _anchorDesignServicePID.HasExited)
            {
                // A new worker is started only when none has been started yet or the previous one
                // has exited.
                _anchorDesignServicePID = StartWorkerProcess();
            }

            // If client already connected, we're done
            if (_NamedPipeclient != null && _NamedPipeclient.IsConnected)
                return;

            // Reconnect client only
            ResetClientOnly_NoLock();

            // Connect throws TimeoutException if the worker has not created its pipe within 15000
            // ms. ReadMode can only be set on a connected client. Message mode matches the server
            // and lets Read rely on IsMessageComplete.
            _NamedPipeclient = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut);
            _NamedPipeclient.Connect(15000);
            _NamedPipeclient.ReadMode = PipeTransmissionMode.Message;
        }

        public static bool RunServiceCore(string workerCommand, int BatchID)
        {
            lock (_lock)
            {

                // The batch id is checked again after taking the lock, because a new batch may
                // have started while this call was waiting.
                if (_activeBatchID != BatchID)
                    return false;
                Console.WriteLine("Job after lock with iD: " + BatchID.ToString());

                try
                {
                   
                    Write(_NamedPipeclient, workerCommand);

                    string reply = Read(_NamedPipeclient);

                    // Read returns an empty string when the first read gets no bytes, which
                    // happens when the worker closed its end or died.
                    if (string.IsNullOrEmpty(reply))
                    {
                        Console.WriteLine("Empty reply (pipe broken).");
                        return false;
                    }

                    // The server prefixes failures with ERR|. Any other reply, normally Done,
                    // counts as success.
                    if (reply.StartsWith("ERR|", StringComparison.Ordinal))
                    {
                        Console.WriteLine("Error from server: " + reply);
                       
                        return false;
                    }
                    Console.WriteLine("job successfull");
                    return true;
                }
                catch (IOException)
                {
                    
                    // Usually cancel path closed/disposed the stream to unblock
                    if (sharedMainWindow.mainViewModel.UserCancel)
                    {
                        Console.WriteLine("IO error. May be user pressed cancel");
                        return false;
                    }

                    // Every catch branch returns false whatever UserCancel says. The flag only
                    // decides which line, if any, is logged.
                    return false;
                }
                catch (ObjectDisposedException)
                {
                    if (sharedMainWindow.mainViewModel.UserCancel)
                    {
                        Console.WriteLine("Error:object disposed");
                        return false;
                    }

                    return false;
                }
                catch (Exception e)
                {
                    // If cancel requested, treat as cancel
                    if (!sharedMainWindow.mainViewModel.UserCancel)
                    {
                        Console.WriteLine("Error:" + e.Message);
                        return false;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Wraps RunServiceCore so the WPF UI stays responsive. Off the UI thread it calls the core
        /// directly. On the UI thread it runs the core in a Task and waits in 50 ms slices. Between
        /// slices it invokes an empty Background-priority action, which lets the dispatcher process
        /// work queued ahead of it while this call is still blocking.
        /// </summary>
        public static bool RunService(string workerCommand, int BatchID)
        {
            // Quick pre-check
            if (sharedMainWindow.mainViewModel.UserCancel)
                return false;

            // This batch check runs before any thread switch, so a stale call costs nothing.
            if (_activeBatchID != BatchID)
                return false;

            var dispatcher = Application.Current?.Dispatcher;

            // If not WPF/UI thread, just run directly (no dispatcher)
            if (dispatcher == null || !dispatcher.CheckAccess())
                return RunServiceCore(workerCommand, BatchID);

            // UI thread: run blocking work on background and keep UI responsive
            bool result = false;

            var task = System.Threading.Tasks.Task.Run(() =>
            {
                // The result is written from the task thread and read only after the loop has seen
                // the task complete. RunServiceCore catches all exceptions, so the task does not
                // fault.
                result = RunServiceCore(workerCommand, BatchID);
            });

            // WPF-safe wait loop (spins message pump)
            while (!task.IsCompleted)
            {
                // Wait returns true as soon as the task finishes, which ends the loop without
                // another dispatcher round.
                if (task.Wait(50))
                    break;

                // This pumps WPF messages while blocked
                dispatcher.Invoke(
                    System.Windows.Threading.DispatcherPriority.Background,
                    new Action(() => { }));
            }

            return result;
        }




        /// <summary>
        /// The pipe client is disposed before the worker is killed. Both fields end up null, so the
        /// next EnsureStarted starts a new worker and connects again. This method does not take
        /// _lock.
        /// </summary>
        public static void Stop()
        {
            ResetClientOnly_NoLock();
            TryKillWorker_NoLock();
        }







        #region DeleteJobs  immmportant

        public static void DeleteJobFiles()
        {
            try
            {
                // Each file is deleted only if it exists. An IOException on one file skips the
                // deletes after it, and exception types other than IOException are not caught
                // here.
                if (File.Exists(swapDataElas)) File.Delete(swapDataElas);
                if (File.Exists(PlateStress)) File.Delete(PlateStress);
                if (File.Exists(concretePath)) File.Delete(concretePath);
                if (File.Exists(swapDataTens)) File.Delete(swapDataTens);
            }
            catch (IOException e) { Console.WriteLine("File delete failed: " + e.Message); }
        }

        #endregion

        private static void ResetClientOnly_NoLock()
        {
            // Dispose errors are ignored. Nulling the field makes the IsConnected check in
            // EnsureStarted fail, which forces a new connection.
            try { _NamedPipeclient?.Dispose(); } catch { }
            _NamedPipeclient = null;
        }

        #region Worker Helpers

        /// <summary>
        /// The worker is the same executable as the client. Its arguments are the server flag, the
        /// pipe name and the client pid, separated by spaces.
        /// </summary>
        private static Process StartWorkerProcess()
        {
            string exePath = GetExePath();

            int currentPid = Process.GetCurrentProcess().Id;

            var psi = new ProcessStartInfo
            {
                FileName = exePath,
                Arguments = $"{ServerArg} {PipeName} {currentPid}",
                UseShellExecute = false,
                CreateNoWindow = false,
                WorkingDirectory = Path.GetDirectoryName(exePath),
            };

            var p = Process.Start(psi);
            // Process.Start returns null when it starts no new process. That case becomes an
            // exception, so EnsureStarted never stores a null worker.
            if (p == null) throw new InvalidOperationException("Failed to start worker server process.");
            return p;
        }

        /// <summary>
        /// Kill and WaitForExit errors are ignored, for example when the process exits between the
        /// HasExited check and Kill. The field is cleared in every case.
        /// </summary>
        private static void TryKillWorker_NoLock()
        {
            var p = _anchorDesignServicePID;
            if (p == null) return;

            try
            {
                if (!p.HasExited)
                {
                    p.Kill();
                    p.WaitForExit();
                }
            }
            catch { }

            _anchorDesignServicePID = null;
        }

        /// <summary>
        /// Appends chunks of up to 4096 bytes until the pipe reports the message as complete. A
        /// read of 0 bytes ends the loop with whatever was collected, which is an empty string if
        /// nothing arrived.
        /// </summary>
        private static string Read(NamedPipeClientStream pipe)
        {
            var sb = new System.Text.StringBuilder();
            var buffer = new byte[4096];

            do
            {
                int n = pipe.Read(buffer, 0, buffer.Length);
                if (n <= 0) break;
                sb.Append(System.Text.Encoding.UTF8.GetString(buffer, 0, n));
            }
            while (!pipe.IsMessageComplete);

            return sb.ToString();
        }

        /// <summary>
        /// On a message-mode pipe, the single Write call sends the whole UTF-8 string as one
        /// message, which the server's Read collects.
        /// </summary>
        private static void Write(NamedPipeClientStream pipe, string msg)
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(msg);
            pipe.Write(bytes, 0, bytes.Length);
            pipe.Flush();
        }

        /// <summary>
        /// Uses the main module's file name first. If that throws or is empty, it falls back to the
        /// entry assembly's location and then to this assembly's location, either of which may be a
        /// .dll.
        /// </summary>
        private static string GetExePath()
        {
            try
            {
                var proc = Process.GetCurrentProcess();
                if (proc.MainModule != null && !string.IsNullOrEmpty(proc.MainModule.FileName))
                    return proc.MainModule.FileName;
            }
            catch
            {
                // fallback below
            }

            var entry = Assembly.GetEntryAssembly();
            if (entry != null && !string.IsNullOrEmpty(entry.Location))
                return entry.Location; // may be .dll

            return Assembly.GetExecutingAssembly().Location;
        }

        #endregion
    }
}
