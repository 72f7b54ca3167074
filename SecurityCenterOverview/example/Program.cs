using System;
using System.Drawing;
using System.Windows.Forms;
using Security_Center_Overview;

namespace OverviewHost
{
    /// <summary>
    /// Does the host application's part: puts the Security Center Overview control in a window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "Security Center Overview";
            form.ClientSize = new Size(420, 460);
            form.Controls.Add(new SecurityCenterTopLevelUserControl { Dock = DockStyle.Fill });
            Application.Run(form);
        }
    }
}
