/*
 * Two small Windows Forms views. One is a fixed-layout row with a device's image, name and status
 * text, plus a link that appears only while it has text; the row passes the link's click on as its
 * own event. The other is a loading view whose progress bar takes a percentage held within 0 to
 * 100.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SecurityCenterControls
{
    /// <summary>One row of the installed devices: image, device name, status and an optional link.</summary>
    public class UserControlInstalledHardware : UserControl
    {
        private readonly PictureBox _picture = new PictureBox();
        private readonly Label _device = new Label();
        private readonly Label _status = new Label();
        private readonly LinkLabel _link = new LinkLabel();

        public event LinkLabelLinkClickedEventHandler LinkClicked;

        public UserControlInstalledHardware()
        {
            _picture.SetBounds(0, 2, 32, 32);
            _picture.SizeMode = PictureBoxSizeMode.Zoom;
            _device.SetBounds(38, 2, 160, 18);
            _status.SetBounds(200, 2, 160, 18);
            _link.SetBounds(38, 20, 320, 18);
            _link.Visible = false;
            // Re-raises the click with this row as the sender, so handlers get the row rather than
            // the inner LinkLabel. When nothing has subscribed, the click is dropped.
            _link.LinkClicked += (sender, e) => { if (LinkClicked != null) LinkClicked(this, e); };
            Controls.AddRange(new Control[] { _picture, _device, _status, _link });
            Size = new Size(365, 40);
        }

        public string DeviceLabel
        {
            get { return _device.Text; }
            set { _device.Text = value; }
        }

        public string DeviceStatus
        {
            get { return _status.Text; }
            set { _status.Text = value; }
        }

        public Image Image
        {
            get { return _picture.Image; }
            set { _picture.Image = value; }
        }

        /// <summary>Shows the text as a link under the device name; its click raises LinkClicked.</summary>
        public string LinkLabel
        {
            get { return _link.Text; }
            set
            {
                _link.Text = value;
                // Null or empty text hides the link again, so clearing the text removes a row's
                // link.
                _link.Visible = !string.IsNullOrEmpty(value);
            }
        }
    }

    /// <summary>The loading view: a progress bar of the status query.</summary>
    public class UserCtrlLoading : UserControl
    {
        private readonly ProgressBar _progress = new ProgressBar();

        public UserCtrlLoading()
        {
            Label text = new Label();
            text.Text = "Loading...";
            text.SetBounds(10, 50, 330, 20);
            _progress.SetBounds(10, 75, 330, 20);
            Controls.Add(text);
            Controls.Add(_progress);
        }

        public int PercentComplete
        {
            get { return _progress.Value; }
            // Clamped because ProgressBar throws for values outside Minimum to Maximum, here the
            // default 0 to 100. For example, 150 shows as 100 and -5 shows as 0.
            set { _progress.Value = System.Math.Max(0, System.Math.Min(100, value)); }
        }
    }
}
