/*
 * Starts the configuration tool's main window on a single-threaded apartment thread and shares one
 * lazily created settings object across the program.
 */
using System;
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    static class Program
    {
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }

        private static LocalUserSettings _localSettings;
        public static LocalUserSettings LocalSettings
        {
            get
            {
                // Built on first read, then reused, so every caller shares one instance.
                if (_localSettings == null) _localSettings = new LocalUserSettings();
                return _localSettings;
            }
        }
    }
}
