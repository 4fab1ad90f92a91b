/*
 * Flattens one Student, together with the course, major, term and school it belongs to, into a
 * single record of plain strings, numbers and flags. The constructor that takes a Student walks
 * the chain student, StCourse, CMajor or CTerm, then TSchool, and copies each value into a private
 * field. Every public property only reads or writes its field. The fields hold only strings and
 * value types, so the record keeps no reference to the Student or its related objects, and later
 * edits to them do not show up here.
 */
using System;

namespace School.DomainClasses
{
    /// <summary>
    /// The record is serializable because every field is a string, number or bool, so writing it
    /// out never pulls in the domain objects it was built from.
    /// </summary>
    [Serializable]
    public class ExportingStudent
    {
        /// <summary>
        /// Student identity and personal details are copied unchanged from the Student's
        /// St-prefixed members, so their formats follow the Student class; for example, BirthYear
        /// stays text.
        /// </summary>
        private long mid;
        private string mFirstName;
        private string mLastName;
        private string mFatherName;
        private string mCertificateID;
        private string mBirthCity;
        private string mBirthYear;
        private string mNationalCode;
        /// <summary>
        /// The scores are doubles taken as the Student holds them, and nothing here recomputes
        /// Average or PercentAverage from the two results, so the four agree only if the source
        /// values did.
        /// </summary>
        private double mTheoricalResult;
        private double mOperableResult;
        private double mAverage;
        private double mPercentAverage;
        /// <summary>
        /// Level, Result and Teacher come from the Student's Stu-prefixed members, not from the
        /// course.
        /// </summary>
        private string mLevel;
        private string mResult;
        private string mTeacher;
        #region Course
        /// <summary>
        /// Course values are read through student.StCourse and its CMajor, and the dates stay
        /// strings, so no parsing or calendar conversion happens here.
        /// </summary>
        private string mMajorName;
        private string mMajorCode;
        private string mCourseStartDate;
        private string mCourseEndDate;
        private string mCourseSecondTheoricalDate;
        private string mCourseSecondOperableDate;
        /// <summary>
        /// The durations are ints copied from CWeeklyDuration and CCourseDuration, and this class
        /// does not check their range.
        /// </summary>
        private int mCourseWeeklyDuration;
        private int mCourseDuration;
        #endregion
        #region Term
        private string mTermName;
        private string mTermYear;
        #endregion
        #region School
        private string mSchoolName;
        /// <summary>
        /// These flags mirror the School's SGender, SGoverment and STiming, which frmSchool sets
        /// true when rbGender1, rbGoverment and rbDayly are checked, respectively.
        /// </summary>
        private bool mSchoolGender;
        /// <summary>
        /// Region and area are ints, and frmSchool stores them only after their text passes
        /// Int32.Parse.
        /// </summary>
        private int mSchoolRegion;
        private int mSchoolArea;
        private string mSchoolCity;
        private string mSchoolProvince;
        private bool mSchoolGoverment;
        private bool mSchoolTiming;
        private string mSchoolManagerName;
        #endregion

        public long Id
        {
            get { return mid; }
            set { mid = value; }
        }

        public string FirstName
        {
            get { return mFirstName; }
            set { mFirstName = value; }
        }

        public string LastName
        {
            get { return mLastName; }
            set { mLastName = value; }
        }

        public string FatherName
        {
            get { return mFatherName; }
            set { mFatherName = value; }
        }

        /// <summary>
        /// Filled from the Student's StSertificateID member, spelled as it stands there.
        /// </summary>
        public string CertificateID
        {
            get { return mCertificateID; }
            set { mCertificateID = value; }
        }

        public string BirthCity
        {
            get { return mBirthCity; }
            set { mBirthCity = value; }
        }

        public string BirthYear
        {
            get { return mBirthYear; }
            set { mBirthYear = value; }
        }

        public string NationalCode
        {
            get { return mNationalCode; }
            set { mNationalCode = value; }
        }

        public double TheoricalResult
        {
            get { return mTheoricalResult; }
            set { mTheoricalResult = value; }
        }

        public double OperableResult
        {
            get { return mOperableResult; }
            set { mOperableResult = value; }
        }

        public double Average
        {
            get { return mAverage; }
            set { mAverage = value; }
        }

        public double PercentAverage
        {
            get { return mPercentAverage; }
            set { mPercentAverage = value; }
        }

        public string Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        public string Result
        {
            get { return mResult; }
            set { mResult = value; }
        }

        public string Teacher
        {
            get { return mTeacher; }
            set { mTeacher = value; }
        }

        public string MajorName
        {
            get { return mMajorName; }
            set { mMajorName = value; }
        }

        public string TermName
        {
            get { return mTermName; }
            set { mTermName = value; }
        }

        public string TermYear
        {
            get { return mTermYear; }
            set { mTermYear = value; }
        }

        public string SchoolName
        {
            get { return mSchoolName; }
            set { mSchoolName = value; }
        }

        /// <summary>
        /// Holds the major's MStandardNo; there is no separate code field.
        /// </summary>
        public string MajorCode
        {
            get { return mMajorCode; }
            set { mMajorCode = value; }
        }

        public string CourseStartDate
        {
            get { return mCourseStartDate; }
            set { mCourseStartDate = value; }
        }

        public string CourseEndDate
        {
            get { return mCourseEndDate; }
            set { mCourseEndDate = value; }
        }

        public string CourseSecondTheoricalDate
        {
            get { return mCourseSecondTheoricalDate; }
            set { mCourseSecondTheoricalDate = value; }
        }

        public string CourseSecondOperableDate
        {
            get { return mCourseSecondOperableDate; }
            set { mCourseSecondOperableDate = value; }
        }

        public int CourseWeeklyDuration
        {
            get { return mCourseWeeklyDuration; }
            set { mCourseWeeklyDuration = value; }
        }

        public int CourseDuration
        {
            get { return mCourseDuration; }
            set { mCourseDuration = value; }
        }

        public bool SchoolGender
        {
            get { return mSchoolGender; }
            set { mSchoolGender = value; }
        }

        public int SchoolRegion
        {
            get { return mSchoolRegion; }
            set { mSchoolRegion = value; }
        }

        public int SchoolArea
        {
            get { return mSchoolArea; }
            set { mSchoolArea = value; }
        }

        public string SchoolCity
        {
            get { return mSchoolCity; }
            set { mSchoolCity = value; }
        }

        public string SchoolProvince
        {
            get { return mSchoolProvince; }
            set { mSchoolProvince = value; }
        }

        public bool SchoolGoverment
        {
            get { return mSchoolGoverment; }
            set { mSchoolGoverment = value; }
        }

        public bool SchoolTiming
        {
            get { return mSchoolTiming; }
            set { mSchoolTiming = value; }
        }

        public string SchoolManagerName
        {
            get { return mSchoolManagerName; }
            set { mSchoolManagerName = value; }
        }

        /// <summary>
        /// Needs a non-null student whose StCourse, CMajor, CTerm and TSchool are all set, because
        /// a null anywhere in that chain throws NullReferenceException partway and no record is
        /// returned. The Student is only read, never modified.
        /// </summary>
        public ExportingStudent(Student student)
        {
            this.mid = student.StID;
            this.mFirstName = student.StFirstName;
            this.mLastName = student.StLastName;
            this.mFatherName = student.StFatherName;
            this.mCertificateID = student.StSertificateID;
            this.mBirthCity = student.StBirthCity;
            this.mBirthYear = student.StBirthYear;
            this.mNationalCode = student.StNationalCode;
            this.mTheoricalResult = student.StTheoricalResult;
            this.mOperableResult = student.StOperableResult;
            this.mAverage = student.StAverage;
            this.mPercentAverage = student.StuPercentAverage;
            this.mLevel = student.StuLevel;
            this.mResult = student.StuResult;
            this.mTeacher = student.StuTeacher;
            #region Course
            // Each value is reached by walking the chain again from student, so StCourse, CTerm
            // and TSchool are fetched once for every field copied.
            this.mMajorName = student.StCourse.CMajor.MName;
            this.mMajorCode = student.StCourse.CMajor.MStandardNo;
            this.mCourseStartDate = student.StCourse.CStartDate;
            this.mCourseEndDate = student.StCourse.CEndDate;
            this.mCourseSecondTheoricalDate = student.StCourse.CSecondTheoricalDate;
            this.mCourseSecondOperableDate = student.StCourse.CSecondOperableDate;
            this.mCourseWeeklyDuration = student.StCourse.CWeeklyDuration;
            this.mCourseDuration = student.StCourse.CCourseDuration;
            #endregion
            #region Term
            this.mTermName = student.StCourse.CTerm.TName;
            this.mTermYear = student.StCourse.CTerm.TYear;
            #endregion
            #region School
            // SchoolArea and SchoolRegion come from SArea and SRegion, which frmSchool fills from
            // txtSArea and txtSRegion.
            this.mSchoolName = student.StCourse.CTerm.TSchool.SName;
            this.mSchoolArea = student.StCourse.CTerm.TSchool.SArea;
            this.mSchoolCity = student.StCourse.CTerm.TSchool.SCity;
            this.mSchoolGender = student.StCourse.CTerm.TSchool.SGender;
            this.mSchoolGoverment = student.StCourse.CTerm.TSchool.SGoverment;
            this.mSchoolManagerName = student.StCourse.CTerm.TSchool.SManagerName;
            this.mSchoolProvince = student.StCourse.CTerm.TSchool.SProvince;
            this.mSchoolRegion = student.StCourse.CTerm.TSchool.SRegion;
            this.mSchoolTiming = student.StCourse.CTerm.TSchool.STiming; 
            #endregion
        }

        /// <summary>
        /// Leaves every string null, every number 0 and every flag false, and values arrive only
        /// through the setters.
        /// </summary>
        public ExportingStudent()
        {
        }
    }
}
