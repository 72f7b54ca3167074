using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SecurityCenterControls
{
    public static class FocusClass
    {
        /// <summary>Wires handler to the Click of the control and of every control inside it.</summary>
        public static void WireEvents(Control control, EventHandler handler)
        {
            control.Click += handler;
            foreach (Control child in control.Controls)
                WireEvents(child, handler);
        }
    }

    public static class Utility
    {
        /// <summary>Scrolls panel when content is taller than panel can show.</summary>
        public static void ShowScrollbarIfNeeded(ScrollableControl panel, Control content)
        {
            int height = panel.MaximumSize.Height > 0 ? panel.MaximumSize.Height : panel.Height;
            panel.AutoScroll = content.PreferredSize.Height > height;
        }

        /// <summary>
        /// When the title wraps within the group box's maximum width, its first row moves down by the
        /// extra lines.
        /// </summary>
        public static void AdjustGroupboxIfTitleWraps(GroupBox groupBox)
        {
            const int hardcodedMaxWidth = 370;
            Size oneLine = TextRenderer.MeasureText(groupBox.Text, groupBox.Font);
            Size wrapped = TextRenderer.MeasureText(groupBox.Text, groupBox.Font, new Size(hardcodedMaxWidth, 0), TextFormatFlags.WordBreak);
            if (wrapped.Height > oneLine.Height)
            {
                Padding padding = groupBox.Padding;
                padding.Top += wrapped.Height - oneLine.Height;
                groupBox.Padding = padding;
            }
        }
    }

    public static class KernelSecurity
    {
        /// <summary>Creates the named mutex without acquiring it.</summary>
        public static Mutex CreateMutex(string name)
        {
            return new Mutex(false, name);
        }
    }
}
