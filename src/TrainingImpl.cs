using System;

using BrariVan.Framework.Component;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Business.Training
{
    /// <summary>
    /// Implementation class of the Training component: each operation runs the DAO method that its
    /// hint on <see cref="Training"/> names, after the securable operation that the hint names, if any.
    /// </summary>
    public class TrainingImpl : ITrainingSecureDelegator
    {
        /// <summary>
        /// Gets the instance information: the component, this class and this machine.
        /// </summary>
        public InstanceInformation GetInstanceInformation()
        {
            return new InstanceInformation("Training", GetType().FullName, Environment.MachineName);
        }

        /// <summary>
        /// Creates a user's enrollment in a course, persisted with its ID.
        /// </summary>
        public CourseEnrollment CreateCourseEnrollment(SecurityCredentials credentials, DBSession session, TrainingCourse trainingCourse, User user)
        {
            CourseEnrollment enrollment = new CourseEnrollment();
            enrollment.TrainingCourse = trainingCourse;
            enrollment.User = user;
            CourseEnrollmentDAO.Persist(session, enrollment);
            return enrollment;
        }

        /// <summary>
        /// Persists a course; needs ModifyTraining.
        /// </summary>
        public void PersistTrainingCourse(SecurityCredentials credentials, DBSession session, TrainingCourse o)
        {
            Demand(TrainingSecurableOperations.ModifyTraining, credentials);
            TrainingCourseDAO.Persist(session, o);
        }

        /// <summary>
        /// Deletes a course; needs DeleteTraining.
        /// </summary>
        public void DeleteTrainingCourse(SecurityCredentials credentials, DBSession session, TrainingCourse o)
        {
            Demand(TrainingSecurableOperations.DeleteTraining, credentials);
            TrainingCourseDAO.Delete(session, o);
        }

        /// <summary>
        /// Gets a course by its ID.
        /// </summary>
        public TrainingCourse GetTrainingCourse(SecurityCredentials credentials, DBSession session, object id)
        {
            return TrainingCourseDAO.Retrieve(session, id);
        }

        /// <summary>
        /// Gets a course's info by its ID.
        /// </summary>
        public TrainingCourseInfo GetTrainingCourseInfo(SecurityCredentials credentials, DBSession session, object id)
        {
            return TrainingCourseDAO.RetrieveInfo(session, id);
        }

        /// <summary>
        /// Gets all courses.
        /// </summary>
        public TrainingCourseCollection GetAllTrainingCourses(SecurityCredentials credentials, DBSession session)
        {
            return TrainingCourseDAO.GetAll(session);
        }

        /// <summary>
        /// Gets the infos of all courses.
        /// </summary>
        public TrainingCourseInfoCollection GetAllTrainingCourseInfos(SecurityCredentials credentials, DBSession session)
        {
            return TrainingCourseDAO.GetAllInfos(session);
        }

        /// <summary>
        /// Gets the course of an info.
        /// </summary>
        public TrainingCourse Convert(SecurityCredentials credentials, DBSession session, TrainingCourseInfo info)
        {
            return TrainingCourseDAO.Convert(session, info);
        }

        /// <summary>
        /// Gets the courses with a name.
        /// </summary>
        public TrainingCourseCollection FindTrainingCoursesByName(SecurityCredentials credentials, DBSession session, string name)
        {
            return TrainingCourseDAO.GetAllByName(session, name);
        }

        /// <summary>
        /// Persists an enrollment.
        /// </summary>
        public void PersistCourseEnrollment(SecurityCredentials credentials, DBSession session, CourseEnrollment o)
        {
            CourseEnrollmentDAO.Persist(session, o);
        }

        /// <summary>
        /// Deletes an enrollment.
        /// </summary>
        public void DeleteCourseEnrollment(SecurityCredentials credentials, DBSession session, CourseEnrollment o)
        {
            CourseEnrollmentDAO.Delete(session, o);
        }

        /// <summary>
        /// Gets an enrollment by its ID.
        /// </summary>
        public CourseEnrollment GetCourseEnrollment(SecurityCredentials credentials, DBSession session, object id)
        {
            return CourseEnrollmentDAO.Retrieve(session, id);
        }

        /// <summary>
        /// Gets all enrollments.
        /// </summary>
        public CourseEnrollmentCollection GetAllCourseEnrollments(SecurityCredentials credentials, DBSession session)
        {
            return CourseEnrollmentDAO.GetAll(session);
        }

        /// <summary>
        /// Gets the infos of all enrollments.
        /// </summary>
        public CourseEnrollmentInfoCollection GetAllCourseEnrollmentInfos(SecurityCredentials credentials, DBSession session)
        {
            return CourseEnrollmentDAO.GetAllInfos(session);
        }

        /// <summary>
        /// Gets the enrollment of an info.
        /// </summary>
        public CourseEnrollment Convert(SecurityCredentials credentials, DBSession session, CourseEnrollmentInfo info)
        {
            return CourseEnrollmentDAO.Convert(session, info);
        }

        /// <summary>
        /// Gets the enrollments of one user.
        /// </summary>
        public CourseEnrollmentCollection FindCourseEnrollments(SecurityCredentials credentials, DBSession session, User user)
        {
            return CourseEnrollmentDAO.FindForUser(session, user);
        }

        /// <summary>
        /// Holds no resources: nothing to initialize.
        /// </summary>
        public void OnInit(object initData)
        {
        }

        /// <summary>
        /// Holds no resources: nothing to reinitialize.
        /// </summary>
        public void OnReinit(object initData)
        {
        }

        /// <summary>
        /// Holds no resources: nothing to register.
        /// </summary>
        public void OnRegister()
        {
        }

        /// <summary>
        /// Holds no resources: nothing to dispose.
        /// </summary>
        public void OnDispose()
        {
        }

        /// <summary>
        /// Holds no resources: nothing to release.
        /// </summary>
        public void OnRelease()
        {
        }

        /// <summary>
        /// Holds no resources: nothing to dispose.
        /// </summary>
        public void Dispose()
        {
        }

        private static void Demand(SecurableOperation operation, SecurityCredentials credentials)
        {
            if (!operation.IsGranted(credentials))
            {
                throw new TrainingException(ErrorCode.AccessDenied, operation.Name);
            }
        }
    }
}
