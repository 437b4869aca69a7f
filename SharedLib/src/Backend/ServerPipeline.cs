/*
 * Serves job commands inside the worker process over a named pipe. Run first rebuilds the pipe
 * name and all four swap file paths from the parent's pid, so they match what the client computed.
 * It then loops forever: it creates a single-instance message-mode pipe server, waits for a
 * client, and answers each message in turn. RUN|ELASTIC and RUN|TENSION run the matching job and
 * reply Done, SHUTDOWN replies Done and leaves Run, unknown text gets ERR|UNKNOWN, and an
 * exception gets ERR| followed by its text.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Pipes;               // for pipe server
using System.Windows;
using SharedLib.Backend;
using SharedLib.Statics;


namespace SharedLib.Backend
{
    #region Worker server (hidden console)
    // This class runs in the local server process.
    // It never gets recalled back by the client process.
    public static class ServerPipeline
    {
        #region Fields

        static string PipeName;
        #endregion

        #region Run

        public static void Run(int ParentPid)
        {
            // This must happen before EbpFromPayload or Run_GetZugLast is first used. Both copy
            // JobHandler's paths into their own static fields and do not read them again later.
            JobHandler.PipeName = $"{JobHandler.PipeNameBaseName}{ParentPid}";
             PipeName = JobHandler.PipeName;
            JobHandler.swapDataElas = Path.Combine(AppStatics.dateispeichernpfad, $"{JobHandler.swapDataElasBaseName}{ParentPid}.tmp");
            JobHandler.PlateStress = Path.Combine(AppStatics.dateispeichernpfad, $"{JobHandler.PlateStressBaseName}{ParentPid}.tmp");
            JobHandler.concretePath = Path.Combine(AppStatics.dateispeichernpfad, $"{JobHandler.concretePathBaseName}{ParentPid}.tmp");
            JobHandler.swapDataTens = Path.Combine(AppStatics.dateispeichernpfad, $"{JobHandler.swapDataTensBaseName}{ParentPid}.tmp");

            while (true)
            {
                // Allowing at most one instance means a second server with this name cannot exist
                // at the same time. The using block disposes the server before the next loop pass
                // creates a new one.
                using (var server = new NamedPipeServerStream(
                    PipeName,
                    PipeDirection.InOut,
                    1,
                    PipeTransmissionMode.Message,
                    PipeOptions.None))
                {
                    server.WaitForConnection();
                    // Message read mode lets Read use IsMessageComplete to find where each command
                    // ends.
                    server.ReadMode = PipeTransmissionMode.Message;

                    while (server.IsConnected)
                    {
                        string msg = Read(server);
                        // An empty message means the client closed its end. Breaking out disposes
                        // this server, and the outer loop then waits for a new connection.
                        if (string.IsNullOrEmpty(msg))
                            break;
                        try
                        {
                            Console.WriteLine("\tJob started: " + msg);
                            // Commands are matched exactly and case-sensitively, so any extra
                            // whitespace sends a command to the default branch.
                            switch (msg)
                            {
                                case "RUN|ELASTIC":
                                    EbpFromPayload.Run();
                                    WriteBack(server, "Done");
                                    break;

                                case "RUN|TENSION":
                                    Run_GetZugLast.Run();
                                    WriteBack(server, "Done");
                                    break;

                                case "SHUTDOWN":
                                    WriteBack(server, "Done");
                                    // Returning from inside the using disposes the pipe and ends
                                    // Run after the client has received Done.
                                    return;

                                default:
                                    Console.WriteLine("error from server");
                                    WriteBack(server, "ERR|UNKNOWN");
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("exception from from server" + ex.Message.ToString());
                            try
                            {
                                // The reply carries the full exception text after the ERR| prefix,
                                // and the client treats any reply with that prefix as a failed
                                // job.
                                WriteBack(server, "ERR|" + ex?.ToString());
                            }
                            catch (IOException)
                            {
                                // Pipe already broken; the client is gone, so the outer loop waits again.
                            }
                        }
                    }
                    // client disconnected (canceled). Loop back and wait again
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Same chunked reading as the client's Read: a read of 0 bytes ends the loop early and
        /// yields whatever was collected, which is an empty string if nothing arrived.
        /// </summary>
        private static string Read(NamedPipeServerStream pipe)
        {
            var sb = new StringBuilder();
            var buffer = new byte[4096];

            do
            {
                int n = pipe.Read(buffer, 0, buffer.Length);
                if (n <= 0) break;
                sb.Append(Encoding.UTF8.GetString(buffer, 0, n));
            }
            while (!pipe.IsMessageComplete);

            return sb.ToString();
        }

        /// <summary>
        /// One Write sends the reply as a single message. Flush pushes it out before the loop
        /// blocks on the next Read.
        /// </summary>
        private static void WriteBack(NamedPipeServerStream pipe, string msg)
        {
            var bytes = Encoding.UTF8.GetBytes(msg);
            pipe.Write(bytes, 0, bytes.Length);
            pipe.Flush();
        }
        #endregion


    }
    #endregion
}
