/*
 * Builds a launcher list from a generated 7APL.txt of three shell scripts, takes one row's leading
 * argument, and checks that each start of the launcher runs exactly the expected scripts. Each
 * script marks its run by touching a .ran file, which AssertRan polls for and then clears.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace W7APL
{
    [TestClass]
    public class LauncherTest
    {
        private static String dir = AppDomain.CurrentDomain.BaseDirectory + "/";
        private static String[] scripts = { "a", "b", "f" };

        // A second start hands the item to the window whose handle leads the argument: the test's.
        [TestMethod]
        [DataRow(0, "a b")]
        [DataRow(2, "b")]
        [DataRow(3, "f")]
        public void RowStartsItsItem(int row, String expected)
        {
            Array.ForEach(scripts, s => File.WriteAllText(dir + s, "#!/bin/sh\ntouch $0.ran"));
            Process.Start("chmod", String.Format("+x {0}a {0}b {0}f", dir)).WaitForExit();
            // Item 0 is category Scripts with apps a and b, and item 1 is f alone, so rows 0 to 3
            // lead with handle/0/cat, handle/0/0, handle/0/1 and handle/1.
            File.WriteAllText(dir + "7APL.txt", String.Format("Scripts|{0}a|{0}b\n{0}f", dir));
            ListBox list = (ListBox)new frmMain("").Controls[0];
            String arg = list.Items[row].ToString().Split(' ')[0];
            ProcessStartInfo start = new ProcessStartInfo(dir + "7APLauncher", dir + "7APLauncher.exe " + arg);
            start.UseShellExecute = false;
            Process first = Process.Start(start);
            AssertRan(expected);
            Assert.IsTrue(Process.Start(start).WaitForExit(20000));
            first.Kill();
            first.WaitForExit();
            AssertRan(expected);
        }

        private static void AssertRan(String expected)
        {
            String ran = "";
            for (int i = 0; i < 200 && ran != expected; i++)
            {
                // Pumps this thread's messages so the test's own form can receive a handed-over
                // argument.
                Application.DoEvents();
                Thread.Sleep(100);
                ran = String.Join(" ", Array.FindAll(scripts, s => File.Exists(dir + s + ".ran")));
            }
            // Markers are deleted so the next check starts clean.
            Array.ForEach(scripts, s => File.Delete(dir + s + ".ran"));
            Assert.AreEqual(expected, ran);
        }
    }
}
