/*
 * Declares the contract for training course and enrollment operations. Every course and enrollment
 * member takes the caller's SecurityCredentials and DBSession alongside its own arguments.
 * Lifecycle hooks sit next to the IDisposable contract.
 */
using System;

using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.Credential;
using BrariVan.Framework.Component;

namespace BrariVan.Business.Training
{
    /// <summary>
    /// Implementers must provide IDisposable.Dispose as well as OnDispose and OnRelease; the
    /// interface does not tie them to each other.
    /// </summary>
    public interface ITrainingSecureDelegator :  IDisposable
    {
        InstanceInformation GetInstanceInformation();
        CourseEnrollment CreateCourseEnrollment(SecurityCredentials credentials, DBSession session, TrainingCourse trainingCourse, User user);
        void PersistTrainingCourse(SecurityCredentials credentials, DBSession session, TrainingCourse o);
        void DeleteTrainingCourse(SecurityCredentials credentials, DBSession session, TrainingCourse o);
        /// <summary>
        /// The id is typed object, so the contract does not fix the key type and a wrong type
        /// compiles.
        /// </summary>
        TrainingCourse GetTrainingCourse(SecurityCredentials credentials, DBSession session, object id);
        TrainingCourseInfo GetTrainingCourseInfo(SecurityCredentials credentials, DBSession session, object id);
        TrainingCourseCollection GetAllTrainingCourses(SecurityCredentials credentials, DBSession session);
        TrainingCourseInfoCollection GetAllTrainingCourseInfos(SecurityCredentials credentials, DBSession session);
        /// <summary>
        /// Convert is overloaded on the info type, so a bare null info argument is ambiguous unless
        /// it is cast.
        /// </summary>
        TrainingCourse Convert(SecurityCredentials credentials, DBSession session, TrainingCourseInfo info);
        TrainingCourseCollection FindTrainingCoursesByName(SecurityCredentials credentials, DBSession session, string name);
        void PersistCourseEnrollment(SecurityCredentials credentials, DBSession session, CourseEnrollment o);
        void DeleteCourseEnrollment(SecurityCredentials credentials, DBSession session, CourseEnrollment o);
        CourseEnrollment GetCourseEnrollment(SecurityCredentials credentials, DBSession session, object id);
        CourseEnrollmentCollection GetAllCourseEnrollments(SecurityCredentials credentials, DBSession session);
        CourseEnrollmentInfoCollection GetAllCourseEnrollmentInfos(SecurityCredentials credentials, DBSession session);
        CourseEnrollment Convert(SecurityCredentials credentials, DBSession session, CourseEnrollmentInfo info);
        /// <summary>
        /// Enrollments are looked up by a User object, while courses are looked up by a name
        /// string.
        /// </summary>
        CourseEnrollmentCollection FindCourseEnrollments(SecurityCredentials credentials, DBSession session, User user);
        /// <summary>
        /// initData is typed object, so any payload compiles and the implementer must check its
        /// type.
        /// </summary>
        void OnInit(object initData);
        void OnReinit(object initData);
        void OnRegister();
        void OnDispose();
        void OnRelease();        
    }
}
