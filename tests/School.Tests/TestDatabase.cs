/*
 * Builds a test database by running the embedded school script on a new temporary file, and a
 * School saved into it. Create returns the connection closed.
 */
using System.Data.OleDb;
using System.IO;

namespace School.Tests
{
    // A fresh database built from src/School/school.sql (embedded in the test assembly) on a new temporary file.
    public static class TestDatabase
    {
        public static OleDbConnection Create()
        {
            OleDbConnection cnn = new OleDbConnection("Data Source=" + Path.GetTempFileName());
            // A resource not named exactly school.sql gives a null stream, and the StreamReader
            // constructor then throws.
            string sql = new StreamReader(typeof(TestDatabase).Assembly.GetManifestResourceStream("school.sql")).ReadToEnd();
            cnn.Open();
            new OleDbCommand(sql, cnn).ExecuteNonQuery();
            cnn.Close();
            return cnn;
        }

        public static DomainClasses.School CreateSchool()
        {
            DomainClasses.School school = new DomainClasses.School { SName = "هنرستان", Connection = Create() };
            school.Save();
            return school;
        }
    }
}
