/*
 * Represents one school term, persists it to the Term table through OleDb, and loads the courses
 * that belong to it. Every database method opens the shared connection, runs its command and
 * closes it again in finally, so the connection must be closed when a call starts. The connection
 * comes from the school given to the full constructor or from the Connection setter. Save and
 * Update also need TSchool set, since its SID is written into the row. Failures surface as a new
 * Exception with a Persian message; only GetAllCourses keeps the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace School.DomainClasses
{
    public class Term
    {
        private long tID;
        private string tName;
        private string tYear;
        private School tSchool;

        private OleDbConnection cnn;

        public enum TermTypes
        {
            دیماه = 0,
            خردادماه,
            شهریورماه
        }


        /// <summary>
        /// Leaves tSchool and cnn null, so TSchool and Connection must be set before any database
        /// method is called.
        /// </summary>
        public Term()
        {
            tID = 0;
            tName = "";
            tYear = "";
        }

        public Term(long id, string termName, School school,string year)
        {
            tID = id;
            tName = termName;
            tYear = year;
            tSchool = school;

            // The term shares the school's connection object.
            cnn = school.Connection;
        }

        public OleDbConnection Connection
        {
            set
            {
                cnn = value;
            }
        }


        public long TID
        {
            set
            {
                tID = value;
            }
            get
            {
                return tID;
            }
        }

        public string TName
        {
            set
            {
                tName = value;
            }
            get
            {
                return tName;
            }
        }

        public string TYear
        {
            set
            {
                tYear = value;
            }
            get
            {
                return tYear;
            }
        }

        public School TSchool
        {
            set
            {
                tSchool = value;
            }
            get
            {
                return tSchool;
            }
        }

        public void Save()
        {
            try
            {
                // OleDb binds ? placeholders by position, so the two parameters below must be
                // added in this order; their names are ignored.
                OleDbCommand cmd = new OleDbCommand("Insert into Term (tName,tYear,sID) Values (?,?," + tSchool.SID.ToString() + ")", cnn);
                cmd.Parameters.AddWithValue("@tName", tName ?? "");
                cmd.Parameters.AddWithValue("@tYear", tYear ?? "");

                cnn.Open();
                cmd.ExecuteNonQuery();
                // Clears the parameters so the reused command runs the select with none bound.
                cmd.Parameters.Clear();
                // The new key is read back as the table's largest tID after the insert.
                cmd.CommandText = "select max(tID) from Term";

                OleDbDataReader rd;
                rd = cmd.ExecuteReader();
                rd.Read();
                tID = Convert.ToInt64(rd[0].ToString());
                cnn.Close();

            }
            catch
            {
                throw new Exception("امکان ثبت اطلاعات ترم وجود ندارد.");
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
        }


        public void Update()
        {
            try
            {
                // Matches the row by the current tID, which must already hold the stored term's
                // key.
                OleDbCommand cmd = new OleDbCommand("Update Term Set tName=?,tYear=?,sID=" + tSchool.SID.ToString() + " where tID=" + tID.ToString(), cnn);
                cmd.Parameters.AddWithValue("@tName", tName ?? "");
                cmd.Parameters.AddWithValue("@tYear", tYear ?? "");

                cnn.Open();
                cmd.ExecuteNonQuery();
                cnn.Close();

            }
            catch
            {
                throw new Exception("امکان ويرايش اطلاعات ترم وجود ندارد.");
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
                OleDbCommand cmd = new OleDbCommand("Delete From Term where tID=" + tID.ToString(), cnn);
                cnn.Open();
                cmd.ExecuteNonQuery();
                cnn.Close();
            }
            catch
            {
                throw new Exception("امکان حذف ترم وجود ندارد. احتمالا ترم حاوی چند دوره است.");
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }
        }




        public List<Course> GetAllCourses()
        {
            List<Course> arr = new List<Course>();

            try
            {
                // Joins each course to its major. Columns present in both tables, such as mID, are
                // read with the table prefix.
                OleDbCommand cmd = new OleDbCommand("Select * FROM Major INNER JOIN Course ON Major.mID = Course.mID where tID=" + this.tID.ToString(), cnn);

                cnn.Open();
                OleDbDataReader rd;
                rd = cmd.ExecuteReader();
                // With no rows the returned list is empty.
                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Each course gets a new Major built from the joined columns, sharing this
                        // term's connection, and gets this term as its owner. Null text fields
                        // become empty strings through ToString or concatenation.
                        arr.Add(new Course(Convert.ToInt64(rd["cID"]), new Major(cnn, Convert.ToInt64(rd["Major.mID"].ToString()), rd["mName"].ToString(),
                            rd["mStandardNo"].ToString(), rd["mMinEducation"].ToString(), Convert.ToInt32(rd["mTheoricalDuration"].ToString()),
                            Convert.ToInt32(rd["mOperableDuration"].ToString()), Convert.ToInt32(rd["mObserveDuration"].ToString()),
                            Convert.ToInt32(rd["mProjectDuration"].ToString()), rd["mStartValidationDate"].ToString() + "", rd["mEndValidationDate"].ToString() + "",
                            rd["mPreCourse"] + "", rd["mDaraje"] + "", rd["mDescription"] + ""), this, rd["cStartDate"].ToString(), rd["cEndDate"].ToString(),
                            rd["cSecondTheoricalDate"].ToString(), rd["cSecondOperableDate"].ToString(), Convert.ToInt32(rd["cWeeklyDuration"]), Convert.ToInt32(rd["cCourseDuration"])
                            ));
                    }
                }
                cnn.Close();

            }
            catch (Exception err)
            {
                throw new Exception("امکان دریافت اطلاعات دوره ها وجود ندارد", err);
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
            }

            return arr;
        }


    }
}
