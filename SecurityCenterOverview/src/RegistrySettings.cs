using System.Globalization;
using Microsoft.Win32;

namespace RegistrySettings
{
    public static class GetRegistryValues
    {
        /// <summary>Where the help files are named: one value per culture name (such as en-US).</summary>
        public const string HelpKey = @"SOFTWARE\SecurityCenterOverview\Help";

        /// <summary>
        /// The help file for the current UI culture, from the registry; null when none is set.
        /// </summary>
        public static string GetLocalizedHelpProviderHelpNamespace()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(HelpKey))
            {
                return key == null ? null : key.GetValue(CultureInfo.CurrentUICulture.Name) as string;
            }
        }
    }
}
