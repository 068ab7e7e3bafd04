using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace W7APL
{
    public class frmMain : Form
    {
        // Line N of 7APL.txt is item N.
        private String[] items;

        public frmMain(String starterarg)
        {
            Text = "Windows 7 Application Launcher (7APL)";
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            Controls.Add(list);
            items = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7APL.txt"));
            for (int i = 0; i < items.Length; i++)
            {
                String[] parts = items[i].Split('|');
                // A row leads with the argument a jump list item would carry.
                for (int j = 0; j < parts.Length; j++)
                {
                    String suffix = parts.Length == 1 ? "" : j == 0 ? "/cat" : "/" + (j - 1);
                    list.Items.Add(Handle + "/" + i + suffix + "  " + parts[j]);
                }
            }
            if (starterarg != "")
            {
                Launch(starterarg);
            }
        }

        // Starts function N, every app of category N, or app J of category N.
        private void Launch(String arg)
        {
            String[] tmp = arg.Split('/');
            String[] parts = items[Convert.ToInt32(tmp[0])].Split('|');
            for (int j = 0; j < parts.Length; j++)
            {
                if (tmp.Length == 1 || (tmp[1] == "cat" ? j > 0 : j == Convert.ToInt32(tmp[1]) + 1))
                {
                    Process.Start(parts[j]);
                }
            }
        }

        // How a second copy hands its argument over.
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Program.WM_LAUNCHFUNCTION)
            {
                Launch(m.WParam.ToString());
            }
            else if (m.Msg == Program.WM_CATLAUNCHAPP)
            {
                Launch(m.WParam + "/cat");
            }
            else if (m.Msg == Program.WM_LAUNCHAPP)
            {
                Launch(m.WParam + "/" + m.LParam);
            }
            base.WndProc(ref m);
        }
    }
}
