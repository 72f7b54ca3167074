/*
 * Reads display strings from the assembly's Resource2Strings resources, one property per entry,
 * each looked up again for the current UI culture on every read.
 */
using System.Resources;

namespace Security_Center_Overview
{
    /// <summary>The strings of Resource2Strings.resx.</summary>
    internal static class Resource2Strings
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("Security_Center_Overview.Resource2Strings", typeof(Resource2Strings).Assembly);

        /// <summary>
        /// A name absent from the resources gives null here, not an exception.
        /// </summary>
        internal static string GroupBoxInstalled => ResourceManager.GetString("GroupBoxInstalled");
        internal static string TitleSecurityCenterOverview => ResourceManager.GetString("TitleSecurityCenterOverview");
        internal static string SecOverviewStrL1 => ResourceManager.GetString("SecOverviewStrL1");
        internal static string ManageSecurityButtonString => ResourceManager.GetString("ManageSecurityButtonString");
    }
}
