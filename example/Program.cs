/*
 * Opens or creates training.db in the working folder, adds a course with the given name, enrolls
 * the given user ID in it through the Training component, commits, then prints every course and
 * that user's enrollments.
 */
using System;
using System.IO;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.Training.Example
{
    /// <summary>
    /// Enrolls a user in a new course through TrainingFactory, as a caller of the component does.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Takes a course name and a user id; prints all courses and that user's enrollments.
        /// </summary>
        public static int Main(String[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- COURSE-NAME USER-ID");
                return 2;
            }

            // Checked before the session is made, so the schema script in Training.sql runs only
            // for a database file that did not exist beforehand.
            bool isNewDatabase = !File.Exists("training.db");
            using (DBSession session = new DBSession("Data Source=training.db"))
            {
                if (isNewDatabase)
                {
                    session.CreateCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Training.sql"))).ExecuteNonQuery();
                }

                Training training = TrainingFactory.GetInstance(new SecurityCredentials(Environment.UserName));
                TrainingCourse course = new TrainingCourse();
                course.Name = args[0];
                // Must come before the enrollment, which stores the course's ID; each run inserts
                // a new course, so running twice with Safety 7 gives two Safety courses, both with
                // user 7 enrolled.
                training.PersistTrainingCourse(session, course);
                User user = new User();
                // int.Parse throws FormatException for a non-numeric ID, after the course insert
                // but before Commit.
                user.Id = int.Parse(args[1]);
                training.CreateCourseEnrollment(session, course, user);
                session.Commit();

                foreach (TrainingCourse each in training.GetAllTrainingCourses(session))
                {
                    Console.WriteLine("Course " + each.Id + ": " + each.Name);
                }
                foreach (CourseEnrollment enrollment in training.FindCourseEnrollments(session, user))
                {
                    Console.WriteLine("User " + user.Id + " is enrolled in course " + enrollment.TrainingCourse.Id + ": " + enrollment.TrainingCourse.Name);
                }
                training.Dispose();
            }
            return 0;
        }
    }
}
