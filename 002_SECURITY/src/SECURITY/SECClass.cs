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
        /// Always returns null. It overwrites the static connection strings, so every SECClass
        /// instance shares them, and it must run before any code reads MainDb through AssDb.
        /// </summary>
        public object Init_Db()
        {
            object rt = null;

            MainDb = "uid=sa;pwd=<password>;server=192.168.0.120;database=SFXDB";
            SysDb = "uid=sa;pwd=<password>;server=192.168.0.120;database=SFXSYS";
            UserDb = "uid=sa;pwd=<password>;server=192.168.0.120;database=SFXUSER";
            MrpDb = "uid=sa;pwd=<password>;server=192.168.0.120;database=SSMSWORK";
            HistDb = "uid=sa;pwd=<password>;server=192.168.0.120;database=HISTDB";
            AssDb = "uid=sa;pwd=<password>;server=192.168.0.120;database=SFXEXDB";
            return rt;
        }
    }
}
