/*
 * Either starts the launcher form or hands the command line to a window and exits. When more than
 * one process named "7APLauncher" exists, the first argument is split on '/' into a window handle,
 * an item value and an optional third segment. These are sent to that window as one of three
 * custom messages. Otherwise the handle segment is dropped and the rest is passed to frmMain.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace W7APL
{
    static class Program
    {
        /// <summary>
        /// Custom message ids. The third argument segment chooses which one is sent.
        /// </summary>
        internal const int WM_CATLAUNCHAPP = 0x888;
        internal const int WM_LAUNCHAPP = 0x999;
        internal const int WM_LAUNCHFUNCTION = 0x777;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("7APLauncher");
            if (processes.Length > 1)
            {
                if (args.Length > 0)
                {
                    // "1234/5/cat" sends WM_CATLAUNCHAPP with wParam 5 to handle 1234, "1234/5/2"
                    // sends WM_LAUNCHAPP with lParam 2, and "1234/5" sends WM_LAUNCHFUNCTION.
                    string[] tmp = args[0].Split('/');
                    IntPtr hWnd = (IntPtr)Convert.ToInt64(tmp[0]);
                    IntPtr item = (IntPtr)Convert.ToInt64(tmp[1]);
                    if (tmp.Length == 3) 
                    {
                        if (tmp[2] == "cat")
                        {
                            SendMessage(hWnd, WM_CATLAUNCHAPP, item, IntPtr.Zero);
                        }
                        else
                        {
                            // A third segment other than "cat" must parse as a 16-bit integer, or
                            // Convert.ToInt16 throws.
                            SendMessage(hWnd, WM_LAUNCHAPP, item, (IntPtr)Convert.ToInt16(tmp[2]));
                        }
                    } 
                    else 
                    {
                        SendMessage(hWnd, WM_LAUNCHFUNCTION, item, IntPtr.Zero);
                    }
                    
                    // Exits before any form is created, so this process only relays the request.
                    return;
                }
                else
                {
                    MessageBox.Show("This application is already running. Multiple instances are not yet supported.", "Windows 7 Application Launcher (7APL)");
                }
            }
            else
            {
                // Stays empty when there are no arguments.
                String starterarg = "";
                if (args.Length > 0)
                {
                    string[] tmp = args[0].Split('/');
                    // For "1234/5/cat", frmMain receives "5/cat". The argument needs at least one
                    // '/' for tmp[1] to exist.
                    starterarg = tmp[1];
                    if (tmp.Length == 3)
                    {
                        starterarg = starterarg + "/" + tmp[2];

                    }
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain(starterarg));
            }
        }
    }
}
