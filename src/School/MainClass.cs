/*
 * Builds the Jet connection string for a database file beside the executable and checks that the
 * file exists. It then creates the SchoolHandler with one OleDbConnection and runs frmMain. If the
 * file is missing or setup throws, it shows a warning and exits the process with code 0.
 */
using System;
using System.Windows.Forms;
using School.UI;
using School.DomainClasses;
using System.Data.OleDb;
using System.IO;
using RALVORIA.UI;
using System.Globalization;

namespace School
{
    static class MainClass
    {
        /// <summary>
        /// Filled once at startup; Main builds the single connection from it.
        /// </summary>
        public static string connectionString = "";
        public static frmMain mainForm;
        public static SchoolHandler schoolHandler;
        [STAThread]
        static void Main()
        {
            connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MainClass.GetDataBaseName() + ";Jet OLEDB:Database Password = DATABASE_PASSWORD_PLACEHOLDER";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CultureInfo ci = new CultureInfo("fa-IR");
            // Switches the keyboard input language to the layout for the Persian (Iran) culture
            // before any form opens.
            Application.CurrentInputLanguage = InputLanguage.FromCulture(ci);
            if (!File.Exists(MainClass.GetDataBaseName()))
            {
                FMessageBox.ShowWarning("نرم افزار قادر به برقراری ارتباط با پایگاه داده نیست\nلطفا با مدیر سیستم یا مسئول مربوطه تماس بگیرید");
                Application.Exit();
                Environment.Exit(0);
            }
            else
            {
                try
                {
                    // Constructing an OleDbConnection does not open it, so this catch covers a
                    // malformed connection string or a failing SchoolHandler constructor, not an
                    // unreachable database.
                    OleDbConnection cnn = new OleDbConnection(connectionString);
                    schoolHandler = new SchoolHandler();
                    schoolHandler.Connection = cnn;
                }
                catch
                {
                    FMessageBox.ShowWarning("نرم افزار قادر به برقراری ارتباط با پایگاه داده نیست\nلطفا با مدیر سیستم یا مسئول مربوطه تماس بگیرید");
                    Application.Exit();
                    Environment.Exit(0);
                    return;
                }
                mainForm = new frmMain();
                Application.Run(mainForm);
            } 
            
        }

        public static string GetSchoolName()
        {
            // Dereferences mainForm and its school field, so it needs both to be non-null, which
            // can only hold after Main has created mainForm.
            return mainForm.school.SName;
        }

        public static string GetDataBaseName()
        {
            // The path is always school.mdb in the application's startup folder. Main uses it both
            // for the existence check and for the connection string.
            return Application.StartupPath + "\\school.mdb";
        }
    }
}
