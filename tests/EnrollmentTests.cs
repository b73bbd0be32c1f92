/*
 * Exercises course enrollments against a fresh test database. Two users are enrolled in one
 * course, then one enrollment is moved to another course and persisted. The enrollments are then
 * read, listed, converted from info form, found by user and deleted.
 */
using System.Linq;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Business.Training.Tests
{
    public class EnrollmentTests
    {
        [Fact]
        public void EnrollmentsAreCreatedMovedReadFoundAndDeleted()
        {
            using (DBSession session = TestEnvironment.CreateDatabase())
            {
                Training training = TrainingFactory.GetInstance(new SecurityCredentials("ann"));
                TrainingCourse safety = TestEnvironment.PersistCourse(training, session, "Safety");
                TrainingCourse firstAid = TestEnvironment.PersistCourse(training, session, "First aid");
                // Users are built in memory with only an ID, and users read back are checked by
                // that ID alone, as no user rows are created here.
                User ann = new User();
                ann.Id = 7;
                User bob = new User();
                bob.Id = 8;

                CourseEnrollment annSafety = training.CreateCourseEnrollment(session, safety, ann);
                CourseEnrollment bobSafety = training.CreateCourseEnrollment(session, safety, bob);
                bobSafety.TrainingCourse = firstAid;
                training.PersistCourseEnrollment(session, bobSafety);

                CourseEnrollment read = training.GetCourseEnrollment(session, bobSafety.Id);
                Assert.Equal("First aid", read.TrainingCourse.Name);
                Assert.Equal(8, read.User.Id);
                Assert.Equal(new int[] { annSafety.Id, bobSafety.Id }, training.GetAllCourseEnrollments(session).Select(e => e.Id));
                CourseEnrollmentInfoCollection infos = training.GetAllCourseEnrollmentInfos(session);
                // The info entries carry course IDs in enrollment order: the first still points to
                // Safety, the second to First aid after the move.
                Assert.Equal(new int[] { safety.Id, firstAid.Id }, infos.Select(i => i.TrainingCourseId));
                Assert.Equal(7, training.Convert(session, infos[0]).User.Id);
                CourseEnrollment annOnly = Assert.Single(training.FindCourseEnrollments(session, ann));
                Assert.Equal("Safety", annOnly.TrainingCourse.Name);

                training.DeleteCourseEnrollment(session, annSafety);
                Assert.Null(training.GetCourseEnrollment(session, annSafety.Id));
                // Ann's only enrollment was the one just deleted, so finding by her user must
                // return an empty result.
                Assert.Empty(training.FindCourseEnrollments(session, ann));
            }
        }
    }
}
