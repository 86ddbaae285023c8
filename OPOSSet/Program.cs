/*
 * Starts the Windows Forms application on an STA thread with FrmMain as its main form, and holds
 * the shared static paths and registry key names. Before the message loop starts, unhandled
 * exceptions from the UI thread and from the app domain are shown as message boxes with the full
 * exception text.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace OPOSSet
{
    static class Program
    {
        public static string PATH_APPLICATION = Application.StartupPath;
        /// <summary>
        /// The setup file path is always the executable's startup folder plus OposSetup.ini.
        /// </summary>
        public static string PATH_OPOS_INI = Application.StartupPath + "\\OposSetup.ini";
        public static String PATH_SYSTEM = Environment.SystemDirectory;
        public static string DEFAULT_DEVICECLASS = "POS Printer;Line Display;Cash Drawer";
        public static string REG_PATH_OPOS_32 = "SOFTWARE\\OLEforRetail\\ServiceOPOS";
        /// <summary>
        /// This is the same key under the Wow6432Node view, which 64-bit Windows uses for 32-bit
        /// registry entries.
        /// </summary>
        public static string REG_PATH_OPOS_64 = "SOFTWARE\\Wow6432Node\\OLEforRetail\\ServiceOPOS";
        public static string REG_PATH_OPOS = string.Empty;

        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.ToString());
        }

        public static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show(e.ExceptionObject.ToString());
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The handlers are attached before Application.Run so that exceptions raised while the
            // form is running reach them.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += AppDomain_UnhandledException;
            Application.Run(new FrmMain());
        }
    }
}
