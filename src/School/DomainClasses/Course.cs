/*
 * Course maps one row of the Course table to an object and saves it through Save, Update and
 * Delete. Each of these opens the shared OleDbConnection, runs one command and closes it again.
 * The connection comes from the term's school in the full constructor, or from the Connection
 * setter. A Course built with the parameterless constructor therefore needs Connection, CMajor and
 * CTerm set before any database call. GetAllStudents reads the Student rows that carry this
 * course's cID and builds Student objects that point back at this instance. Every database failure
 * is rethrown as a new Exception with a fixed message and the original as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace School.DomainClasses
{
    public class Course
    {
        /// <summary>
        /// Primary key of the Course row. It stays 0 until Save reads the new key back, and Update
        /// and Delete use it in their WHERE clauses.
        /// </summary>
        long cID;
        Major cMajor;
        Term cTerm;
        /// <summary>
        /// The four dates are plain strings, written to the database as they are, with null
        /// replaced by an empty string.
        /// </summary>
        string cStartDate;
        string cEndDate;
        string cSecondTheoricalDate;
        string cSecondOperableDate;
        int cCourseDuration;
        int cWeeklyDuration;

        /// <summary>
        /// Shared with other domain objects rather than owned by this one; each method opens and
        /// closes it around its own command.
        /// </summary>
        OleDbConnection cnn;

        #region Constructors

        public Course()
        {
            cID = 0;
            cStartDate = "";
            cEndDate = "";
            cSecondTheoricalDate = "";
            cSecondOperableDate = "";
            cWeeklyDuration = 0;
            cCourseDuration = 0; 
        }

        public Course(long cID, Major cMajor, Term cTerm, string cStartDate, string cEndDate, string cSecondTheoricalDate,
            string cSecondOperableDate, int cWeeklyDuration, int cCourseDuration)
        {
            this.cID = cID;
            this.cMajor = cMajor;
            this.cTerm = cTerm;
            this.cStartDate = cStartDate;
            this.cEndDate = cEndDate;
            this.cSecondTheoricalDate = cSecondTheoricalDate;
            this.cSecondOperableDate = cSecondOperableDate;
            this.cWeeklyDuration = cWeeklyDuration;
            this.cCourseDuration = cCourseDuration; 
            // Requires cTerm and its TSchool to be non-null, otherwise construction throws
            // NullReferenceException here.
            this.cnn = cTerm.TSchool.Connection;
            
        }

        /// <summary>
        /// Write-only; this is how a Course made with the parameterless constructor gets its
        /// connection.
        /// </summary>
        public OleDbConnection Connection
        {
            set { cnn = value; }
        }
        #endregion

        #region Propertys

        public long CID
        {
            get { return cID; }
            set { cID = value; }
        }

        public Major CMajor
        {
            get { return cMajor; }
            set { cMajor = value; }
        }

        public Term CTerm
        {
            get { return cTerm; }
            set { cTerm = value; }
        }

        public string CStartDate
        {
            get { return cStartDate; }
            set { cStartDate = value; }
        }

        public string CEndDate
        {
            get { return cEndDate; }
            set { cEndDate = value; }
        }

        public string CSecondTheoricalDate
        {
            get { return cSecondTheoricalDate; }
            set { cSecondTheoricalDate = value; }
        }

        public string CSecondOperableDate
        {
            get { return cSecondOperableDate; }
            set { cSecondOperableDate = value; }
        }

        public int CWeeklyDuration
        {
            get { return cWeeklyDuration; }
            set { cWeeklyDuration = value; }
        }

        public int CCourseDuration
        {
            get { return cCourseDuration; }
            set { cCourseDuration = value; }
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Inserts a new row and then stores its key in cID, so a later Update or Delete targets
        /// that row.
        /// </summary>
        public void Save()
        {
            try
            {
                // The major and term keys and the two durations are concatenated into the SQL
                // text. Only the four date strings are bound to the '?' placeholders, which OLE DB
                // fills by position, so the AddWithValue calls below must keep the order of the
                // date columns.
                OleDbCommand cm = new OleDbCommand("Insert into Course (mID,tID,cStartDate,cEndDate,cSecondTheoricalDate,cSecondOperableDate,cWeeklyDuration, cCourseDuration) Values (" + this.cMajor.MID.ToString() + "," +
                    this.cTerm.TID.ToString() + ",?,?,?,?,'" + this.cWeeklyDuration + "', '" + this.cCourseDuration + "')", cnn);
                cm.Parameters.AddWithValue("@cStartDate", this.cStartDate ?? "");
                cm.Parameters.AddWithValue("@cEndDate", this.cEndDate ?? "");
                cm.Parameters.AddWithValue("@cSecondTheoricalDate", this.cSecondTheoricalDate ?? "");
                cm.Parameters.AddWithValue("@cSecondOperableDate", this.cSecondOperableDate ?? "");
                // Opening an already open OleDbConnection throws InvalidOperationException, which
                // is why every method closes the shared connection again before returning.
                cnn.Open();
                cm.ExecuteNonQuery();
                // The same command is reused for the key lookup, which has no placeholders, so the
                // date bindings are dropped first.
                cm.Parameters.Clear();
                // The new key is taken as the largest cID in the table. For example, if the table
                // held rows 3 and 7 and the insert produced 8, cID becomes 8.
                cm.CommandText = "select max(cID) from Course";
                OleDbDataReader dr = cm.ExecuteReader();
                dr.Read();
                this.cID = Convert.ToInt64(dr[0].ToString());
                cnn.Close();
            }
            catch (Exception ex)
            {
                throw (new Exception("امکان ثبت اطلاعات دوره وجود ندارد", ex));
            }
            finally
            {
                // Runs on both success and failure so the shared connection is left closed for the
                // next caller.
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
        }

        public void Update()
        {
            try
            {
                // Rewrites every column of the row whose cID matches this object's. A Course that
                // was never saved still has cID 0 here.
                OleDbCommand cm = new OleDbCommand("Update Course Set mID=" + this.cMajor.MID +
                    ",tID=" + this.cTerm.TID + ",cStartDate=?,cEndDate=" +
                    "?,cSecondTheoricalDate=?,cSecondOperableDate=?,cWeeklyDuration=" + this.cWeeklyDuration.ToString() + ", cCourseDuration=" + this.cCourseDuration.ToString() + " Where cID=" + this.cID.ToString(), this.cnn);
                cm.Parameters.AddWithValue("@cStartDate", this.cStartDate ?? "");
                cm.Parameters.AddWithValue("@cEndDate", this.cEndDate ?? "");
                cm.Parameters.AddWithValue("@cSecondTheoricalDate", this.cSecondTheoricalDate ?? "");
                cm.Parameters.AddWithValue("@cSecondOperableDate", this.cSecondOperableDate ?? "");
                cnn.Open();
                cm.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                throw (new Exception("امکان ويرايش اطلاعات دوره وجود ندارد", ex));
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
        }

        public void Delete()
        {
            try
            {
                // Removes only the row with this cID. Any refusal by the database surfaces as the
                // wrapped exception below.
                OleDbCommand cm = new OleDbCommand("Delete From Course Where cID=" + this.cID.ToString(), this.cnn);
                cnn.Open();
                cm.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex)
            {
                throw (new Exception("امکان حذف دوره وجود ندارد\nممکن است دوره شامل دانش آموز باشد", ex));
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
        }

        /// <summary>
        /// Returns a new list on every call, which is simply empty when no Student row has this
        /// cID. With sorted true, rows are ordered by teacher, then last name, then first name;
        /// with false, the database's order is kept.
        /// </summary>
        public List<Student> GetAllStudents( bool sorted)
        {
            List<Student> list = new List<Student>();
            try
            {
                OleDbCommand c = new OleDbCommand("Select * FROM Student where cID=" + this.CID +
                    (sorted?" Order By stuTeacher, stLastName, stFirstName":""), cnn);
                cnn.Open();
                OleDbDataReader dr = c.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        list.Add(new Student(Convert.ToInt64(dr["stID"]), this, dr["stFirstName"].ToString(), dr["stLastName"].ToString(), dr["stFatherName"].ToString(), dr["stSertificateID"].ToString(),
                            dr["stBirthCity"].ToString(), dr["stBirthYear"].ToString(), dr["stNationalCode"].ToString(), Convert.ToDouble(dr["stTheoricalResult"]), Convert.ToDouble(dr["stOperableResult"]),
                            Convert.ToDouble(dr["stAverage"]), Convert.ToDouble(dr["stuPercentAverage"]), dr["stuLevel"].ToString(), dr["stuResult"].ToString(), dr["stuTeacher"].ToString()));

                    }
                }
                cnn.Close();
            }
            catch (Exception ex)
            {
                throw (new Exception("امکان دریافت اطلاعات از پایگاه داده وجود ندارد", ex));
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
            return list;
        }

        public override string ToString()
        {
            // Concatenating with an empty string turns a null major into "" instead of throwing;
            // otherwise it gives the major's own ToString text.
            return this.cMajor + "";
        }
        #endregion
    }//End Of Class

}
