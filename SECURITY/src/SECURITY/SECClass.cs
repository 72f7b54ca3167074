using System;

namespace Security
{
    /// <summary>
    /// All state is static and shared process-wide. Creating an instance resets nothing.
    /// </summary>
    public class SECClass
    {
        public static string MainDb;
        public static string SysDb;
        public static string UserDb;
        public static string MrpDb;
        public static string HistDb;
        public static string AssDb;

        public static string Company_Name;
        public static string Dept_Name;
        public static string User_Name;
        public static string SetPowerUser;
        public static string Version = "LM Erp System 1.0.0";
        public static int ChildCount = 0;
        public static int txtBoxCF = 0;

        public SECClass()
        {
        }

        /// <summary>
        /// Blocks on a modal message box until OK is pressed, then returns "A" for any UserId,
        /// including null.
        /// </summary>
        public string SetUserIdPower(string UserId)
        {
            Microsoft.VisualBasic.Interaction.MsgBox("Test:" + UserId, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            return "A";
        }

        /// <summary>
        /// Always returns null. It overwrites the static connection strings with the appSettings
        /// keys of the same names (MainDb through AssDb) of the calling program's configuration
        /// file, so every SECClass instance shares them, and it must run before any code reads them.
        /// </summary>
        public object Init_Db()
        {
            MainDb = AccessDataLibrary.AccessBase.Setting("MainDb");
            SysDb = AccessDataLibrary.AccessBase.Setting("SysDb");
            UserDb = AccessDataLibrary.AccessBase.Setting("UserDb");
            MrpDb = AccessDataLibrary.AccessBase.Setting("MrpDb");
            HistDb = AccessDataLibrary.AccessBase.Setting("HistDb");
            AssDb = AccessDataLibrary.AccessBase.Setting("AssDb");
            return null;
        }
    }
}
