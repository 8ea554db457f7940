/*
 * Starts the designer as a single-instance Windows Forms app through the Visual Basic application
 * services, with unhandled exceptions written to the log. The first launch's first argument
 * becomes the design the start screen opens. A later launch raises StartupNextInstance in the
 * running instance. NewInstanceHandler passes that launch's argument to the same start screen's
 * OpenDesign. It then kills every other process named FormaticUI. A named mutex is taken at start
 * and kept reachable until Run returns.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using BraleZa;
using Microsoft.VisualBasic.ApplicationServices;

namespace Formatic.UserInterface
{
    static class Program
    {
        private static StartUpScreen startProc;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool createNew;
            // Requested with initial ownership; the GC.KeepAlive call after Run stops it being
            // collected while the message loop runs.
            Mutex mu = new Mutex(true, "FORMATICUI_INSTANCE", out createNew);
            AppDomain.CurrentDomain.UnhandledException +=
            new System.UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With no arguments the start screen gets null; otherwise only the first argument is
            // passed and any others are ignored.
            if (args.Length == 0)
            {
                startProc = new StartUpScreen(null);
                
            }
            else
            {
                startProc = new StartUpScreen(args[0]);
            }
            SingleInstanceApplication.Run(startProc, NewInstanceHandler);


            GC.KeepAlive(mu);
        }

        static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.Error, "Unhandled Exception: Object:[" + e.ExceptionObject + "]\r\nTerminating: " + e.IsTerminating);
        }

        public static void NewInstanceHandler(
        object sender, StartupNextInstanceEventArgs e)
        {
            // The launching instance runs with the full Environment.GetCommandLineArgs array,
            // where element 0 is the program path, so index 1 is the first real argument.
            if (e.CommandLine.Count > 1)
            {
                startProc.OpenDesign(e.CommandLine[1]);
            }
            e.BringToForeground = false;

            // Every process with this name except the current one is killed, checked by comparing
            // process ids.
            Process[] procList = Process.GetProcessesByName("FormaticUI");

            foreach (Process proc in procList)
            {
                if (proc.Id != Process.GetCurrentProcess().Id)
                    proc.Kill();
            }
        }

        /// <summary>
        /// The private constructor means instances come only from Run, which turns on
        /// single-instance mode before running.
        /// </summary>
        public class SingleInstanceApplication : WindowsFormsApplicationBase
        {
            private SingleInstanceApplication()
            {
                this.IsSingleInstance = true;
            }


            public static void Run(StartUpScreen f,
                StartupNextInstanceEventHandler startupHandler)
            {
                SingleInstanceApplication app = new SingleInstanceApplication();
                app.MainForm = f;
                app.StartupNextInstance += startupHandler;
                string[] commandLine = Environment.GetCommandLineArgs().Length > 0 ? Environment.GetCommandLineArgs() : null;
                app.Run(commandLine);
            }
        }
    }
}
