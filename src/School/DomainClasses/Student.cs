/*
 * Student maps one row of the Student table and saves it with Save, Update and Delete, using the
 * same open, run, close pattern on a shared OleDbConnection as Course. The connection comes from
 * the course's term's school in the full constructor, or through the write-only Connection
 * property after the parameterless constructor. Text fields are bound as positional OLE DB
 * parameters with null replaced by an empty string, while the course key and student key are
 * concatenated into the SQL text. Save fetches the new key back into stID, which Update and Delete
 * then use to address the row. Failures are rethrown as new Exceptions carrying the original as
 * InnerException.
 */
using System;
using System.Data.OleDb;

namespace School.DomainClasses
{
    public class Student
    {
        /// <summary>
        /// Primary key; it stays 0 until Save reads the generated key back.
        /// </summary>
        long stID;
        /// <summary>
        /// The owning course. Its CID is written as the row's cID column, so it must be non-null
        /// before Save or Update.
        /// </summary>
        Course stCourse;
        string stFirstName;
        string stLastName;
        string stFatherName;
        /// <summary>
        /// The field is spelled Certificate while the property and database column use Sertificate;
        /// all of them hold this one value.
        /// </summary>
        string stCertificateID;
        string stBirthCity;
        string stBirthYear;
        string stNationalCode;
        /// <summary>
        /// The four scores are stored exactly as given; nothing in this class computes stAverage or
        /// stuPercentAverage from the other two.
        /// </summary>
        double stTheoricalResult;
        double stOperableResult;
        double stAverage;
        double stuPercentAverage;
        string stuLevel;
        string stuResult;
        string stuTeacher;

        /// <summary>
        /// Shared with the course and other objects; this class opens and closes it but never
        /// disposes it.
        /// </summary>
        OleDbConnection cnn; 

        #region Constructors

        /// <summary>
        /// Leaves stCourse and cnn null, so StCourse and Connection must be set before any database
        /// method runs.
        /// </summary>
        public Student()
        {
            stID = 0; 
            stFirstName = "";
            stLastName= "";
            stFatherName= "";
            stCertificateID= "";
            stBirthCity= "";
            stBirthYear= "";
            stNationalCode= "";
            stTheoricalResult = 0;
            stOperableResult = 0;
            stAverage = 0;
            stuPercentAverage = 0;
            stuLevel = "";
            stuResult = "";
            stuTeacher = "";
        }

        public Student(long stID, Course stCourse, string stFirstName, string stLastName, string stFatherName, string stCertificateID, string stBirthCity, string stBirthYear, string stNationalCode, double stTheoricalResult, double stOperableResult, double stAverage, double stuPercentAverage, string stuLevel, string stuResult, string stuTeacher)
        {
            this.stID = stID; 
            this.stCourse = stCourse;
            this.stFirstName = stFirstName;
            this.stLastName = stLastName;
            this.stFatherName = stFatherName;
            this.stCertificateID = stCertificateID;
            this.stBirthCity = stBirthCity;
            this.stBirthYear = stBirthYear;
            this.stNationalCode = stNationalCode;
            this.stTheoricalResult = stTheoricalResult;
            this.stOperableResult = stOperableResult;
            this.stAverage =stAverage ;
            this.stuPercentAverage = stuPercentAverage;
            this.stuLevel = stuLevel;
            this.stuResult = stuResult;
            this.stuTeacher = stuTeacher;
            // Walks stCourse.CTerm.TSchool, so a null anywhere on that chain throws
            // NullReferenceException during construction. This is why Course.GetAllStudents can
            // only build students for a course that has a term.
            cnn = stCourse.CTerm.TSchool.Connection;
        }

        /// <summary>
        /// Write-only; this is how a Student built with the parameterless constructor gets its
        /// connection.
        /// </summary>
        public OleDbConnection Connection
        {
            set { cnn = value; }
        }

        #endregion

        #region Properties

        public long StID
        {
            get { return stID; }
            set { stID = value; }
        }

        public Course StCourse
        {
            get{return stCourse;}
            set { stCourse = value; }
        }

        public string StFirstName
        {
            get{return stFirstName;}
            set { stFirstName = value; }
        }

        public string StLastName
        {
            get{return stLastName;}
            set { stLastName = value; }
        }

        public string StFatherName
        {
            get{return stFatherName;}
            set { stFatherName = value; }
        }

        public string StSertificateID
        {
            get{return stCertificateID;}
            set { stCertificateID = value; }
        }

        public string StBirthCity
        {
            get{return stBirthCity;}
            set { stBirthCity = value; }
        }
        public string StBirthYear
        {
            get{return stBirthYear;}
            set { stBirthYear = value; }
        }

        public string StNationalCode
        {
            get{return stNationalCode;}
            set { stNationalCode = value; }
        }

        public double  StTheoricalResult
        {
            get { return stTheoricalResult; }
            set { stTheoricalResult = value; }
        }

        public double StOperableResult
        {
            get{ return stOperableResult;}
            set { stOperableResult = value; }
        }

        public double StAverage
        {
            get{ return stAverage;}
            set { stAverage = value; }
        }

        public double StuPercentAverage
        {
            get { return stuPercentAverage; }
            set { stuPercentAverage = value; }
        }

        public string StuLevel
        {
            get { return stuLevel; }
            set { stuLevel = value; }
        }

        public string StuResult
        {
            get { return stuResult; }
            set { stuResult = value; }
        }
        public string StuTeacher
        {
            get { return stuTeacher; } 
            set { stuTeacher = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a new row for the owning course and then records its generated key in stID.
        /// </summary>
        public void  Save()
        {
            try
            {
                // The course ID is concatenated into the SQL text while the text fields and the four
                // scores go through positional parameters, so a score keeps its value whatever
                // decimal separator the current culture uses.
                OleDbCommand cm = new OleDbCommand("Insert into Student (cID,stFirstName,stLastName,stFatherName,stSertificateID,stBirthCity,stBirthYear,stNationalCode," +
                    "stTheoricalResult,stOperableResult,stAverage,stuPercentAverage,stuLevel,stuResult,stuTeacher) Values (" + this.stCourse.CID.ToString() + ",?,?,?,?," +
                    "?,?,?,?,?,?,?,?,?,?)", cnn);
                // OLE DB binds '?' placeholders by position, not by name, so these fourteen
                // AddWithValue calls must stay in the same order as the '?' marks in the
                // statement.
                cm.Parameters.AddWithValue("@stFirstName", this.stFirstName ?? "");
                cm.Parameters.AddWithValue("@stLastName", this.stLastName ?? "");
                cm.Parameters.AddWithValue("@stFatherName", this.stFatherName ?? "");
                cm.Parameters.AddWithValue("@stSertificateID", this.stCertificateID ?? "");
                cm.Parameters.AddWithValue("@stBirthCity", this.stBirthCity ?? "");
                cm.Parameters.AddWithValue("@stBirthYear", this.stBirthYear ?? "");
                cm.Parameters.AddWithValue("@stNationalCode", this.stNationalCode ?? "");
                cm.Parameters.AddWithValue("@stTheoricalResult", this.stTheoricalResult);
                cm.Parameters.AddWithValue("@stOperableResult", this.stOperableResult);
                cm.Parameters.AddWithValue("@stAverage", this.stAverage);
                cm.Parameters.AddWithValue("@stuPercentAverage", this.stuPercentAverage);
                cm.Parameters.AddWithValue("@stuLevel", this.stuLevel ?? "");
                cm.Parameters.AddWithValue("@stuResult", this.stuResult ?? "");
                cm.Parameters.AddWithValue("@stuTeacher", this.stuTeacher ?? "");
                // Opening the shared connection throws if it is already open, so no other object
                // may hold it open during this call.
                cnn.Open();
                cm.ExecuteNonQuery();
                // The command is reused for the key lookup, which has no placeholders, so the
                // fourteen bindings are cleared first.
                cm.Parameters.Clear();
                // The new key is read as the largest stID in the table. For instance, if the top
                // key was 41 and the insert received 42, stID ends up as 42.
                cm.CommandText = "select max(stID) from Student";
                OleDbDataReader dr = cm.ExecuteReader();
                dr.Read();
                this.stID = Convert.ToInt64(dr[0].ToString());
                cnn.Close();
            }
            catch (Exception ex)
            {
                throw (new Exception("امکان ثبت اطلاعات دانش آموز وجود ندارد", ex));
            }
            finally
            {
                // Closes the connection on the failure path too, so a failed save does not leave
                // it open for the next caller.
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
        }

        /// <summary>
        /// Rewrites every column of the row whose stID matches, including cID. Changing StCourse
        /// and then calling Update moves the student to another course.
        /// </summary>
        public void Update()
        {
            try
            {
                // cID and stID are the only values written directly into the text; every other
                // column goes through a placeholder.
                OleDbCommand cm = new OleDbCommand("Update Student Set cID=" + this.stCourse.CID.ToString()+",stFirstName=?,stLastName=?,stFatherName=?,stSertificateID=?,stBirthCity=" +
                    "?,stBirthYear=?,stNationalCode=?,stTheoricalResult=?,stOperableResult=?,stAverage=?,stuPercentAverage=?," +
                    "stuLevel=?,stuResult=?,stuTeacher=? Where stID=" + this.stID.ToString(), cnn);
                // These parameters must follow the positional order of the '?' marks: seven
                // personal fields, the four scores, then level, result and teacher.
                cm.Parameters.AddWithValue("@stFirstName", this.stFirstName ?? "");
                cm.Parameters.AddWithValue("@stLastName", this.stLastName ?? "");
                cm.Parameters.AddWithValue("@stFatherName", this.stFatherName ?? "");
                cm.Parameters.AddWithValue("@stSertificateID", this.stCertificateID ?? "");
                cm.Parameters.AddWithValue("@stBirthCity", this.stBirthCity ?? "");
                cm.Parameters.AddWithValue("@stBirthYear", this.stBirthYear ?? "");
                cm.Parameters.AddWithValue("@stNationalCode", this.stNationalCode ?? "");
                cm.Parameters.AddWithValue("@stTheoricalResult", this.stTheoricalResult);
                cm.Parameters.AddWithValue("@stOperableResult", this.stOperableResult);
                cm.Parameters.AddWithValue("@stAverage", this.stAverage);
                cm.Parameters.AddWithValue("@stuPercentAverage", this.stuPercentAverage);
                cm.Parameters.AddWithValue("@stuLevel", this.stuLevel ?? "");
                cm.Parameters.AddWithValue("@stuResult", this.stuResult ?? "");
                cm.Parameters.AddWithValue("@stuTeacher", this.stuTeacher ?? "");
                cnn.Open();
                cm.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                throw (new Exception("امکان ويرايش اطلاعات دانش آموز وجود ندارد", ex));
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
        }

        /// <summary>
        /// Deletes just the row with this stID; the object keeps its field values, including stID,
        /// afterwards.
        /// </summary>
        public void Delete()
        {
            try
            {
                OleDbCommand cm = new OleDbCommand("Delete From Student Where stID=" + this.stID.ToString(), this.cnn);
                cnn.Open();
                cm.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                throw (new Exception("امکان حذف دانش آموز وجود ندارد", ex));
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
        }

        #endregion

    }//End Of Class

}
