using System;
using System.Collections.Generic;
using System.Linq;
using Formatic.UserInterface;

namespace FormaticUI.Tests
{
    /// <summary>
    /// The program makes one main window per process, and the window connects to the printer as it
    /// is made (each connection subscribes PrinterBackend to the device's events once more), so the
    /// tests share one window, made on first use and never disposed, as the running program has.
    /// </summary>
    static class TheProgram
    {
        private static StartUpScreen window;

        public static StartUpScreen MainWindow
        {
            get
            {
                if (window == null)
                {
                    // The daily update checks ran today already, so no timer thread saves the
                    // settings (one file under Mono) while a test saves its own; the tests of those
                    // checks set the time back themselves.
                    Veldetro.UpdateSystem.Properties.Settings updates = Veldetro.UpdateSystem.Properties.Settings.Default;
                    updates.NewInstallation = false;
                    updates.LastCheckTime1 = updates.LastCheckTime2 = DateTime.Now;
                    updates.Save();
                    window = new StartUpScreen(null);
                    window.Show();
                }
                return window;
            }
        }

        /// <summary>
        /// The window's navigators, a tab each.
        /// </summary>
        public static List<Navigator> Navigators()
        {
            return (List<Navigator>)MainWindowTests.Field(MainWindow, "mNavigators");
        }

        /// <summary>
        /// Closes every tab but the Welcome tab, its changes dropped, as a test leaves the window.
        /// </summary>
        public static void CloseDesigns()
        {
            foreach (Navigator nav in Navigators().Where(n => !n.mTabData.IsTabType(TAB_TYPE.SPLASH)).ToList())
            {
                nav.mTabData.mChangesAfterSave = false;
                MainWindow.closeNavigator(nav);
                nav.mTabData.RemoveTab();
            }
        }
    }
}
