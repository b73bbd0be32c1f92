/*
 * Checks that the Training component's observer hooks run before and after each operation with
 * that operation's inputs. A call refused for lack of permission runs its pre-hook but no
 * post-hook. A second instance from the factory shares the observer, so calls from both instances
 * land in one list.
 */
using System;
using System.Collections.Generic;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using Xunit;

namespace BrariVan.Business.Training.Tests
{
    public class ObserverTests
    {
        [Fact]
        public void HooksRunAroundEachOperationWithItsInputsAndARefusedCallReachesNoPostHook()
        {
            using (DBSession session = TestEnvironment.CreateDatabase())
            {
                Training training = TrainingFactory.GetInstance(new SecurityCredentials("ann"));
                // Assert.IsType checks the exact type and casts in one step, so the recorded calls
                // can be read.
                RecordingObserver observer = Assert.IsType<RecordingObserver>(training.Observer);
                // Clearing drops hook calls made before this point, so the list holds only the
                // steps below.
                observer.Calls.Clear();
                TrainingCourse course = TestEnvironment.PersistCourse(training, session, "Safety");
                User user = new User();
                user.Id = 7;
                // Creating an enrollment is expected to run only its own hooks, as the expected
                // list holds no PersistCourseEnrollment entries.
                training.CreateCourseEnrollment(session, course, user);

                // xUnit compares the nested arrays item by item. Each hook must therefore receive
                // the same session and arguments the caller passed, and the hooks must run in this
                // order.
                Assert.Equal(new Object[][]
                {
                    new Object[] { "PrePersistTrainingCourse", session, course },
                    new Object[] { "PostPersistTrainingCourse", session, course },
                    new Object[] { "PreCreateCourseEnrollment", session, course, user },
                    new Object[] { "PostCreateCourseEnrollment", session, course, user }
                }, observer.Calls);

                // An explicit Deny means SecurableOperation.IsGranted uses it and never falls back
                // to the operation's default permission.
                SecurityCredentials noModify = new SecurityCredentials("reader");
                noModify.SetPermission(TrainingSecurableOperations.ModifyTraining, SecurableOperationPermission.Deny);
                // The factory gives this instance the same observer, as the Assert.Same below
                // expects, so its calls are recorded in the same list.
                Training refused = TrainingFactory.GetInstance(noModify);
                observer.Calls.Clear();
                Assert.Throws<TrainingException>(() => refused.PersistTrainingCourse(session, course));
                // Only the pre-hook is recorded, so the permission check sits between the two
                // hooks and the refused persist reaches no post-hook.
                Assert.Equal(new Object[][] { new Object[] { "PrePersistTrainingCourse", session, course } }, observer.Calls);
                Assert.Same(observer, refused.Observer);
            }
        }
    }

    /// <summary>
    /// The observer that the tests' configuration names: it records each hook with its inputs.
    /// </summary>
    public class RecordingObserver : AbstractTrainingObserver
    {
        /// <summary>
        /// Each entry holds the hook's name, then its arguments in call order; the list is public
        /// so tests can clear and read it.
        /// </summary>
        public readonly List<Object[]> Calls = new List<Object[]>();

        /// <summary>
        /// params lets each override pass the name and inputs as one flat array, the shape the
        /// tests compare against.
        /// </summary>
        private void Record(params Object[] call)
        {
            Calls.Add(call);
        }

        /// <summary>
        /// Each override only records its name and every argument it receives, so the observer has
        /// no effect on what an operation does.
        /// </summary>
        public override void PreCreateCourseEnrollment(DBSession session, TrainingCourse trainingCourse, User user) { Record("PreCreateCourseEnrollment", session, trainingCourse, user); }
        public override void PostCreateCourseEnrollment(DBSession session, TrainingCourse trainingCourse, User user) { Record("PostCreateCourseEnrollment", session, trainingCourse, user); }
        public override void PrePersistTrainingCourse(DBSession session, TrainingCourse o) { Record("PrePersistTrainingCourse", session, o); }
        public override void PostPersistTrainingCourse(DBSession session, TrainingCourse o) { Record("PostPersistTrainingCourse", session, o); }
        public override void PreDeleteTrainingCourse(DBSession session, TrainingCourse o) { Record("PreDeleteTrainingCourse", session, o); }
        public override void PostDeleteTrainingCourse(DBSession session, TrainingCourse o) { Record("PostDeleteTrainingCourse", session, o); }
        public override void PreGetTrainingCourse(DBSession session, object id) { Record("PreGetTrainingCourse", session, id); }
        public override void PostGetTrainingCourse(DBSession session, object id) { Record("PostGetTrainingCourse", session, id); }
        public override void PreGetTrainingCourseInfo(DBSession session, object id) { Record("PreGetTrainingCourseInfo", session, id); }
        public override void PostGetTrainingCourseInfo(DBSession session, object id) { Record("PostGetTrainingCourseInfo", session, id); }
        public override void PreGetAllTrainingCourses(DBSession session) { Record("PreGetAllTrainingCourses", session); }
        public override void PostGetAllTrainingCourses(DBSession session) { Record("PostGetAllTrainingCourses", session); }
        public override void PreGetAllTrainingCourseInfos(DBSession session) { Record("PreGetAllTrainingCourseInfos", session); }
        public override void PostGetAllTrainingCourseInfos(DBSession session) { Record("PostGetAllTrainingCourseInfos", session); }
        /// <summary>
        /// Both Convert overloads record the name PreConvert, so entries differ only in the type of
        /// their info argument.
        /// </summary>
        public override void PreConvert(DBSession session, TrainingCourseInfo info) { Record("PreConvert", session, info); }
        public override void PostConvert(DBSession session, TrainingCourseInfo info) { Record("PostConvert", session, info); }
        public override void PreFindTrainingCoursesByName(DBSession session, string name) { Record("PreFindTrainingCoursesByName", session, name); }
        public override void PostFindTrainingCoursesByName(DBSession session, string name) { Record("PostFindTrainingCoursesByName", session, name); }
        public override void PrePersistCourseEnrollment(DBSession session, CourseEnrollment o) { Record("PrePersistCourseEnrollment", session, o); }
        public override void PostPersistCourseEnrollment(DBSession session, CourseEnrollment o) { Record("PostPersistCourseEnrollment", session, o); }
        public override void PreDeleteCourseEnrollment(DBSession session, CourseEnrollment o) { Record("PreDeleteCourseEnrollment", session, o); }
        public override void PostDeleteCourseEnrollment(DBSession session, CourseEnrollment o) { Record("PostDeleteCourseEnrollment", session, o); }
        public override void PreGetCourseEnrollment(DBSession session, object id) { Record("PreGetCourseEnrollment", session, id); }
        public override void PostGetCourseEnrollment(DBSession session, object id) { Record("PostGetCourseEnrollment", session, id); }
        public override void PreGetAllCourseEnrollments(DBSession session) { Record("PreGetAllCourseEnrollments", session); }
        public override void PostGetAllCourseEnrollments(DBSession session) { Record("PostGetAllCourseEnrollments", session); }
        public override void PreGetAllCourseEnrollmentInfos(DBSession session) { Record("PreGetAllCourseEnrollmentInfos", session); }
        public override void PostGetAllCourseEnrollmentInfos(DBSession session) { Record("PostGetAllCourseEnrollmentInfos", session); }
        public override void PreConvert(DBSession session, CourseEnrollmentInfo info) { Record("PreConvert", session, info); }
        public override void PostConvert(DBSession session, CourseEnrollmentInfo info) { Record("PostConvert", session, info); }
        public override void PreFindCourseEnrollments(DBSession session, User user) { Record("PreFindCourseEnrollments", session, user); }
        public override void PostFindCourseEnrollments(DBSession session, User user) { Record("PostFindCourseEnrollments", session, user); }
    }
}
