/*
 * Checks the domain classes' storage against a fresh database from TestDatabase. Each test saves
 * objects, changes some with Update, reads them back through the school, term or course lists, and
 * compares them field by field in tuples. The helpers build a saved major, a course with its own
 * new school and term, and a student. The tests also cover the stored password form, student
 * ordering, fractional scores under a Persian culture, and the exceptions that refuse deleting a
 * term, course or major still in use.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using School.DomainClasses;
using Xunit;

namespace School.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// The code argument sets the standard number, which IsMajorCodeDuplicated is checked
        /// against at 786.
        /// </summary>
        static Major NewMajor(DomainClasses.School school, string code)
        {
            Major major = new Major(school.Connection, 0, "کامپیوتر", code, "دیپلم", 40, 60, 10, 5, "1390/01/01", "1395/01/01", "ندارد", "2", "توضیح");
            major.Save();
            return major;
        }

        /// <summary>
        /// Each call builds its own school, so courses from different calls never share a term or
        /// major.
        /// </summary>
        static Course NewCourse()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            Term term = new Term(0, "دیماه", school, "1390");
            term.Save();
            Course course = new Course(0, NewMajor(school, "A-105"), term, "1390/10/01", "1390/12/01", "1391/01/10", "1391/01/20", 4, 120);
            course.Save();
            return course;
        }

        static Student NewStudent(Course course, string first, string last, string teacher)
        {
            // The average 15.5 and percent 77.5 are passed in and come back as given at 835; they
            // are not derived from the scores 15 and 16.
            Student st = new Student(0, course, first, last, "پدر", "12", "تهران", "1370", "001", 15, 16, 15.5, 77.5, "2", "قبول", teacher);
            st.Save();
            return st;
        }

        [Fact]
        public void SchoolIsReadBackWithItsCurrentTermAndPassword()
        {
            DomainClasses.School school = new DomainClasses.School { SName = "الف", SGender = false, SRegion = 2, SArea = 3, SCity = "کرج", SProvince = "البرز",
                SGoverment = true, STiming = false, SManagerName = "مدیر", Connection = TestDatabase.Create() };
            school.Save();
            SchoolHandler handler = new SchoolHandler { Connection = school.Connection };
            DomainClasses.School read = handler.GetSchool();
            // A school saved with no password or current term reads back with an empty Password
            // and a null SCurrentTerm.
            Assert.Equal((school.SID, "الف", false, 2, 3, "کرج", "البرز", true, false, "مدیر", "", true),
                (read.SID, read.SName, read.SGender, read.SRegion, read.SArea, read.SCity, read.SProvince, read.SGoverment, read.STiming, read.SManagerName, read.Password, read.SCurrentTerm == null));

            Term term = new Term(0, "خردادماه", school, "1391");
            term.Save();
            school.SCurrentTerm = term;
            school.ApplyCurrentTerm();
            school.SetPassword("رمز");
            school.SGender = true;
            school.SName = "ب";
            school.Update();
            read = handler.GetSchool();
            Assert.Equal(("ب", true, term.TID, "خردادماه", "1391"),
                (read.SName, read.SGender, read.SCurrentTerm.TID, read.SCurrentTerm.TName, read.SCurrentTerm.TYear));
            // The stored password does not contain the plain text, yet CheckPassword accepts the
            // right word and rejects a shorter prefix of it.
            Assert.True(!read.Password.Contains("رمز") && DomainClasses.School.CheckPassword("رمز", read.Password) && !DomainClasses.School.CheckPassword("رم", read.Password));
        }

        [Fact]
        public void TermIsSavedUpdatedListedAndDeleted()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            Term term = new Term(0, "دیماه", school, "1390");
            term.Save();
            term.TName = "شهریورماه";
            term.Update();
            new Term(0, "دیماه", school, "1391").Save();
            // Terms come back in TID order, and the second saved term is expected to get the next
            // id after the first.
            Assert.Equal(new[] { term.TID + " شهریورماه 1390", term.TID + 1 + " دیماه 1391" },
                school.GetAllTerms().Select(t => t.TID + " " + t.TName + " " + t.TYear));
            term.Delete();
            Assert.Equal("1391", school.GetAllTerms().Single().TYear);
        }

        [Fact]
        public void MajorIsSavedUpdatedListedFoundByCodeAndDeleted()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            Major major = NewMajor(school, "A-105");
            major.MName = "برق";
            major.MProjectDuration = 8;
            major.Update();
            Major read = school.GetAllMajors().Single();
            Assert.Equal((major.MID, "برق", "A-105", "دیپلم", 40.0, 60.0, 10.0, 8.0, "1390/01/01", "1395/01/01", "ندارد", "2", "توضیح"),
                (read.MID, read.MName, read.MStandardNo, read.MMinEducation, read.MTheoricalDuration, read.MOperableDuration, read.MObserveDuration,
                read.MProjectDuration, read.MStartValidationDate, read.MEndValidationDate, read.MPreCourse, read.MDaraje, read.MDescription));
            SchoolHandler handler = new SchoolHandler { Connection = school.Connection };
            Assert.True(handler.IsMajorCodeDuplicated("A-105"));
            Assert.False(handler.IsMajorCodeDuplicated("A-106"));
            major.Delete();
            Assert.Empty(school.GetAllMajors());
        }

        [Fact]
        public void CourseIsReadBackWithItsMajor()
        {
            Course course = NewCourse();
            course.CEndDate = "1391/02/01";
            course.Update();
            Course read = course.CTerm.GetAllCourses().Single();
            Assert.Equal((course.CID, course.CMajor.MID, "کامپیوتر", "1390/10/01", "1391/02/01", "1391/01/10", "1391/01/20", 4, 120),
                (read.CID, read.CMajor.MID, read.CMajor.MName, read.CStartDate, read.CEndDate, read.CSecondTheoricalDate, read.CSecondOperableDate, read.CWeeklyDuration, read.CCourseDuration));
        }

        [Fact]
        public void StudentsAreSavedUpdatedListedInTeacherLastFirstNameOrderAndDeleted()
        {
            Course course = NewCourse();
            NewStudent(course, "ا", "ا", "ب");
            NewStudent(course, "ا", "ب", "ا");
            NewStudent(course, "ب", "ا", "ا");
            Student st = NewStudent(course, "ت", "ت", "ت");
            st.StuTeacher = "ا";
            st.StFirstName = "ا";
            st.StLastName = "ا";
            st.StAverage = 18.25;
            st.Update();
            // Sorting uses teacher, then last name, then first name. The first three students
            // differ only in teacher, last name and first name respectively, and the updated
            // fourth student, whose three fields all equal the first letter, sorts before all of
            // them.
            Assert.Equal(new[] { "ااا", "ااب", "ابا", "باا" }, course.GetAllStudents(true).Select(s => s.StuTeacher + s.StLastName + s.StFirstName));
            Student read = course.GetAllStudents(true).First();
            Assert.Equal((st.StID, "پدر", "12", "تهران", "1370", "001", 15.0, 16.0, 18.25, 77.5, "2", "قبول"),
                (read.StID, read.StFatherName, read.StSertificateID, read.StBirthCity, read.StBirthYear, read.StNationalCode, read.StTheoricalResult,
                read.StOperableResult, read.StAverage, read.StuPercentAverage, read.StuLevel, read.StuResult));
            st.Delete();
            Assert.Equal(3, course.GetAllStudents(false).Count);
        }

        [Fact]
        public void FractionalScoresKeepTheirValueUnderAPersianCulture()
        {
            Course course = NewCourse();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The thread culture is changed only for this test and restored in finally, because
            // later code on this thread would otherwise format numbers under fa-IR.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fa-IR");
            try
            {
                Student st = NewStudent(course, "ا", "ا", "ا");
                Student read = course.GetAllStudents(false).Single();
                Assert.Equal((15.5, 77.5), (read.StAverage, read.StuPercentAverage));
                st.StTheoricalResult = 12.5;
                st.Update();
                Assert.Equal(12.5, course.GetAllStudents(false).Single().StTheoricalResult);
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void TermCourseAndMajorInUseAreNotDeleted()
        {
            Course course = NewCourse();
            NewStudent(course, "ا", "ا", "ا");
            // Each delete is refused because something still points at it: the term has the
            // course, the course has a student, and the course uses the major.
            Assert.Equal("امکان حذف ترم وجود ندارد. احتمالا ترم حاوی چند دوره است.", Assert.Throws<Exception>(() => course.CTerm.Delete()).Message);
            Assert.Equal("امکان حذف دوره وجود ندارد\nممکن است دوره شامل دانش آموز باشد", Assert.Throws<Exception>(() => course.Delete()).Message);
            Assert.Equal("نرم افزار قادر به حذف رشته نمی باشد", Assert.Throws<Exception>(() => course.CMajor.Delete()).Message);
        }
    }
}
