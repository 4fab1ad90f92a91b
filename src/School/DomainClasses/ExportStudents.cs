using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace School.DomainClasses
{
    /// <summary>
    /// Writes every student of every course of the school's current term to one file as a
    /// BinaryFormatter-serialized List of ExportingStudent.
    /// </summary>
    public class ExportStudents
    {
        private School school;
        private int exportedStudentCount;

        public ExportStudents(School school)
        {
            this.school = school;
        }

        public int ExportedStudentCount
        {
            get { return exportedStudentCount; }
        }

        public void ExportTo(string path)
        {
            List<ExportingStudent> students = new List<ExportingStudent>();
            foreach (Course course in school.SCurrentTerm.GetAllCourses())
                foreach (Student student in course.GetAllStudents(true))
                    students.Add(new ExportingStudent(student));
            using (FileStream fs = new FileStream(path, FileMode.Create))
                new BinaryFormatter().Serialize(fs, students);
            exportedStudentCount = students.Count;
        }
    }
}
