/*
 * Drives the course operations of a Training instance against a fresh test database in one
 * session. It persists new and changed courses, then reads them in full and in info form, lists
 * them, finds one by name, converts an info back and deletes one.
 */
using System;
using System.Linq;

using BrariVan.Core.BOM.Training;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Business.Training.Tests
{
    public class CourseTests
    {
        [Fact]
        public void CoursesArePersistedReadFoundAndDeleted()
        {
            using (DBSession session = TestEnvironment.CreateDatabase())
            {
                Training training = TrainingFactory.GetInstance(new SecurityCredentials("ann"));
                TrainingCourse safety = TestEnvironment.PersistCourse(training, session, "Safety");
                TrainingCourse firstAid = TestEnvironment.PersistCourse(training, session, "First aid");
                // Persisting a course that already has an ID is expected to update it rather than
                // add a row, because the later listing still holds exactly two courses.
                firstAid.Name = "Advanced first aid";
                training.PersistTrainingCourse(session, firstAid);

                Assert.Equal("Advanced first aid", training.GetTrainingCourse(session, firstAid.Id).Name);
                Assert.Equal("Safety", training.GetTrainingCourseInfo(session, safety.Id).Name);
                // The listing is compared in order, so courses must come back in the order they
                // were added, with the new name in place.
                Assert.Equal(new String[] { "Safety", "Advanced first aid" }, training.GetAllTrainingCourses(session).Select(c => c.Name));
                TrainingCourseInfoCollection infos = training.GetAllTrainingCourseInfos(session);
                Assert.Equal(new int[] { safety.Id, firstAid.Id }, infos.Select(i => i.Id));
                Assert.Equal("Advanced first aid", training.Convert(session, infos[1]).Name);
                Assert.Equal(firstAid.Id, Assert.Single(training.FindTrainingCoursesByName(session, "Advanced first aid")).Id);

                training.DeleteTrainingCourse(session, safety);
                Assert.Null(training.GetTrainingCourse(session, safety.Id));
                Assert.Single(training.GetAllTrainingCourses(session));
            }
        }
    }
}
