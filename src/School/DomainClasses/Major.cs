/*
 * Holds one row of the Major table and writes it through an OleDb connection supplied by the
 * constructor or the Connection setter. Save inserts the fields and then reads the largest mID
 * back into the object; Update and Delete address the row by mID. Each of these opens the
 * connection, closes it on success, and closes it in finally if an error left it open. Any failure
 * is replaced by an exception with a fixed message. Several properties use names that differ from
 * their fields, such as MStandardNo for mMajorCode.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace School.DomainClasses
{
    public class Major
    {
        #region Private Variables
        /// <summary>
        /// Set only through the second constructor or the write-only Connection property. The
        /// default constructor leaves it null, so one of those must run before Save, Update or
        /// Delete.
        /// </summary>
        private System.Data.OleDb.OleDbConnection cnn;

        private long mID;
        private string mName;
        private string mMajorCode;
        private string mMinimumGrade;
        private double mHTeory;
        private double mHAmaly;
        private double mNovitiateHours;
        private double mProjectHours;
        private string mStartDate;
        private string mEndDate;
        private string mPreMajor;
        private string mDaraje;
        private string mDescription;
        #endregion

        #region Constructore
        /// <summary>
        /// Starts with empty strings, zero numbers, mID 0 and no connection.
        /// </summary>
        public Major()
        {
            this.mID = 0;
            this.mName = "";
            this.mMajorCode = "";
            this.mMinimumGrade = "";
            this.mHTeory = 0;
            this.mHAmaly = 0;
            this.mNovitiateHours = 0;
            this.mProjectHours = 0;
            this.mStartDate = "";
            this.mEndDate = "";
            this.mPreMajor = "";
            this.mDescription = "";
            this.mDaraje = "";
        }
        /// <summary>
        /// Parameters are named after the properties rather than the fields. Each value goes into
        /// the field its property reads, for example mStandardNo into mMajorCode and mPreCourse
        /// into mPreMajor.
        /// </summary>
        public Major(OleDbConnection connection, long mID, string mName, string mStandardNo, string mMinEducation, double mTheoricalDuration, double mOperableDuration, double mObserveDuration, double mProjectDuration, string mStartValidationDate, string mEndValidationDate, string mPreCourse, string mDaraje, string mDescription)
        {
            this.mID = mID;
            this.mName = mName;
            this.mMajorCode = mStandardNo;
            this.mMinimumGrade = mMinEducation;
            this.mHTeory = mTheoricalDuration;
            this.mHAmaly = mOperableDuration;
            this.mNovitiateHours = mObserveDuration;
            this.mProjectHours = mProjectDuration;
            this.mStartDate = mStartValidationDate;
            this.mEndDate = mEndValidationDate;
            this.mPreMajor = mPreCourse;
            this.mDescription = mDescription;
            this.mDaraje = mDaraje;
            this.cnn = connection;
        }
        #endregion

        #region Properties
        public OleDbConnection Connection
        {
            set { cnn = value; }
        }
        public long MID
        {
            get { return this.mID; }
            set { this.mID = value; }
        }
        public string MName
        {
            get { return this.mName; }
            set { this.mName = value; }
        }
        public string MStandardNo
        {
            get { return this.mMajorCode; }
            set { this.mMajorCode = value; }
        }
        public string MMinEducation
        {
            get { return this.mMinimumGrade; }
            set { this.mMinimumGrade = value; }
        }
        public double MTheoricalDuration
        {
            get { return this.mHTeory; }
            set { this.mHTeory = value; }
        }
        public double MOperableDuration
        {
            get { return this.mHAmaly; }
            set { this.mHAmaly = value; }
        }
        public double MObserveDuration
        {
            get { return this.mNovitiateHours; }
            set { this.mNovitiateHours = value; }
        }
        public double MProjectDuration
        {
            get { return this.mProjectHours; }
            set { this.mProjectHours = value; }
        }
        public string MStartValidationDate
        {
            get { return this.mStartDate; }
            set { this.mStartDate = value; }
        }
        public string MEndValidationDate
        {
            get { return this.mEndDate; }
            set { this.mEndDate = value; }
        }
        public string MPreCourse
        {
            get { return this.mPreMajor; }
            set { this.mPreMajor = value; }
        }
        public string MDescription
        {
            get { return this.mDescription; }
            set { this.mDescription = value; }
        }
        public string MDaraje
        {
            get { return this.mDaraje; }
            set { this.mDaraje = value; }
        }
        #endregion

        #region Methods

        public void Save()
        {
            try
            {
                // OleDb binds ? placeholders by position, not by name, so the AddWithValue calls
                // below must stay in the order of the column list. The "@" names are only labels.
                string str = "Insert into Major (mName,mStandardNo,mMinEducation,mTheoricalDuration,mOperableDuration,mObserveDuration,mProjectDuration,mStartValidationDate,mEndValidationDate,mPreCourse, mDaraje, mDescription) Values (?,?,?,?,?,?,?,?,?,?,?,?)";
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(str, this.cnn);
                // A null string field is sent as empty text.
                cmd.Parameters.AddWithValue("@mName", this.mName ?? "");
                cmd.Parameters.AddWithValue("@mStandardNo", this.mMajorCode ?? "");
                cmd.Parameters.AddWithValue("@mMinEducation", this.mMinimumGrade ?? "");
                cmd.Parameters.AddWithValue("@mTheoricalDuration", this.mHTeory);
                cmd.Parameters.AddWithValue("@mOperableDuration", this.mHAmaly);
                cmd.Parameters.AddWithValue("@mObserveDuration", this.mNovitiateHours);
                cmd.Parameters.AddWithValue("@mProjectDuration", this.mProjectHours);
                cmd.Parameters.AddWithValue("@mStartValidationDate", this.mStartDate ?? "");
                cmd.Parameters.AddWithValue("@mEndValidationDate", this.mEndDate ?? "");
                cmd.Parameters.AddWithValue("@mPreCourse", this.mPreMajor ?? "");
                cmd.Parameters.AddWithValue("@mDaraje", this.mDaraje ?? "");
                cmd.Parameters.AddWithValue("@mDescription", this.mDescription ?? "");
                this.cnn.Open();
                cmd.ExecuteNonQuery();
                // The same command is reused for the ID query, so the insert parameters are
                // cleared first.
                cmd.Parameters.Clear();
                cmd.CommandText = "select max(mID) from Major";
                System.Data.OleDb.OleDbDataReader Reader = cmd.ExecuteReader();
                Reader.Read();
                // The new ID is the largest mID in the table after the insert, read as text and
                // converted to long.
                this.mID = Convert.ToInt64(Reader[0].ToString());
                this.cnn.Close();

            }
            catch
            {
                // Any error, including one from Open, is replaced here, so callers see only this
                // message and not the original exception.
                throw (new Exception("امکان ثبت اطلاعات رشته وجود ندارد"));
            }
            finally
            {
                // Runs after both success and failure; the state check closes only a connection
                // that an error left open.
                if (cnn.State == ConnectionState.Open)
                            cnn.Close();
            }
        }

        public void Update()
        {
            try
            {
                // mID is written into the SQL text, while the other values are bound as parameters
                // in the order of the SET list.
                string str = "Update Major Set mName=?,mStandardNo=?,mMinEducation=?,mTheoricalDuration=?,mOperableDuration=?,mObserveDuration=?,mProjectDuration=?,mStartValidationDate=?,mEndValidationDate=?,mPreCourse=?,mDaraje=?, mDescription=? Where mID=" + this.mID;

                OleDbCommand cmd = new OleDbCommand(str, this.cnn);
                cmd.Parameters.AddWithValue("@mName", this.mName ?? "");
                cmd.Parameters.AddWithValue("@mStandardNo", this.mMajorCode ?? "");
                cmd.Parameters.AddWithValue("@mMinEducation", this.mMinimumGrade ?? "");
                cmd.Parameters.AddWithValue("@mTheoricalDuration", this.mHTeory);
                cmd.Parameters.AddWithValue("@mOperableDuration", this.mHAmaly);
                cmd.Parameters.AddWithValue("@mObserveDuration", this.mNovitiateHours);
                cmd.Parameters.AddWithValue("@mProjectDuration", this.mProjectHours);
                cmd.Parameters.AddWithValue("@mStartValidationDate", this.mStartDate ?? "");
                cmd.Parameters.AddWithValue("@mEndValidationDate", this.mEndDate ?? "");
                cmd.Parameters.AddWithValue("@mPreCourse", this.mPreMajor ?? "");
                cmd.Parameters.AddWithValue("@mDaraje", this.mDaraje ?? "");
                cmd.Parameters.AddWithValue("@mDescription", this.mDescription ?? "");
                this.cnn.Open();
                cmd.ExecuteNonQuery();
                this.cnn.Close();
            }
            catch
            {
                throw (new Exception("امکان ويرايش اطلاعات رشته وجود ندارد"));
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();
            }
        }

        public void Delete()
        {
            try
            {
                // Removes the row whose mID equals this object's mID and leaves the object's own
                // fields unchanged.
                OleDbCommand cmd = new OleDbCommand("Delete From Major Where mID=" + this.mID.ToString(), this.cnn);
                this.cnn.Open();
                cmd.ExecuteNonQuery();
                this.cnn.Close();
            }
            catch
            {
                throw (new Exception("نرم افزار قادر به حذف رشته نمی باشد"));
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();
            }
        }

        public override string ToString()
        {
            // Shows the name and the code with Persian digits; for example, name "A" and code
            // "12-3" give "A - ۱۲-۳".
            return mName + " - " + GetMajorCode();
        }
        public string GetMajorCode()
        {
            // Replaces each ASCII digit 0 to 9 with its Persian counterpart and keeps every other
            // character. MStandardNo must not be null; the default constructor starts it as "".
            return MStandardNo.Replace('0', '۰').Replace('1', '۱').Replace('2', '۲').Replace('3', '۳').Replace('4', '۴').Replace('5', '۵').Replace('6', '۶').Replace('7', '۷').Replace('8', '۸').Replace('9', '۹');
        }
        #endregion
    }
}
