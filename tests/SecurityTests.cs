/*
 * Checks that the training factory checks each operation separately: credentials denying Edit
 * cannot persist a course but can delete one, and credentials denying Delete can persist but not
 * delete. All steps share one new database and run in order, because the later steps act on the
 * course the editor persisted.
 */
using BrariVan.Core.BOM.Training;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using BrariVan.Framework.ErrorHandling;
using Xunit;

namespace BrariVan.Business.Training.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void PersistNeedsModifyTrainingAndDeleteNeedsDeleteTraining()
        {
            using (DBSession session = TestEnvironment.CreateDatabase())
            {
                // Each credential denies one operation, and the calls that succeed below show the
                // other operation it uses is still allowed.
                SecurityCredentials noModify = new SecurityCredentials("reader");
                noModify.SetPermission(TrainingSecurableOperations.ModifyTraining, SecurableOperationPermission.Deny);
                SecurityCredentials noDelete = new SecurityCredentials("editor");
                noDelete.SetPermission(TrainingSecurableOperations.DeleteTraining, SecurableOperationPermission.Deny);
                TrainingCourse course = new TrainingCourse();
                course.Name = "Safety";

                TrainingException refused = Assert.Throws<TrainingException>(() => TrainingFactory.GetInstance(noModify).PersistTrainingCourse(session, course));
                Assert.Same(ErrorCode.AccessDenied, refused.ErrorCode);
                // The refusal message must name the denied operation as Edit.
                Assert.Contains("Edit", refused.Message);
                // An empty course list shows that the refused persist stored nothing.
                Assert.Empty(TrainingFactory.GetInstance(noModify).GetAllTrainingCourses(session));

                TrainingFactory.GetInstance(noDelete).PersistTrainingCourse(session, course);
                Assert.Throws<TrainingException>(() => TrainingFactory.GetInstance(noDelete).DeleteTrainingCourse(session, course));
                // Finding the course again shows that the refused delete removed nothing.
                Assert.NotNull(TrainingFactory.GetInstance(noDelete).GetTrainingCourse(session, course.Id));

                TrainingFactory.GetInstance(noModify).DeleteTrainingCourse(session, course);
                Assert.Null(TrainingFactory.GetInstance(noModify).GetTrainingCourse(session, course.Id));
            }
        }
    }
}
