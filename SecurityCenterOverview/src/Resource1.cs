/*
 * Gives typed access to the button and background images stored in the assembly's Resource1
 * resources. Each property looks its bitmap up by name through one shared ResourceManager on every
 * read.
 */
using System.Drawing;
using System.Resources;

namespace Security_Center_Overview
{
    /// <summary>The images of Resource1.resx.</summary>
    internal static class Resource1
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("Security_Center_Overview.Resource1", typeof(Resource1).Assembly);

        /// <summary>
        /// A name missing from the resources gives null from GetObject, and the cast passes that
        /// null on to the caller.
        /// </summary>
        internal static Bitmap bluebutton_left_endcap => (Bitmap)ResourceManager.GetObject("bluebutton_left_endcap");
        internal static Bitmap bluebutton_right_endcap => (Bitmap)ResourceManager.GetObject("bluebutton_right_endcap");
        internal static Bitmap bluebutton_midsection37px => (Bitmap)ResourceManager.GetObject("bluebutton_midsection37px");
        internal static Bitmap bkgrd_X_0_660_rightZone3Cropped => (Bitmap)ResourceManager.GetObject("bkgrd_X_0_660_rightZone3Cropped");
    }
}
