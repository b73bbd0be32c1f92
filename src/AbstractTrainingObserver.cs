/*
 * Declares the hooks that TrainingInterceptor runs before and after each Training operation,
 * passing the same session and arguments that operation received. A Pre hook runs before the call
 * is handed to the secure delegator. A Post hook runs only if that call returns normally. No hook
 * can see or replace a result. An exception thrown by a Pre hook stops the operation, because the
 * interceptor does not catch it. Every member is abstract, so a configured observer class must
 * override every hook, even with an empty body.
 */
using System.Xml.Serialization;
using System.Diagnostics;

using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Business.Training
{
    /// <summary>
    /// Custom Observer Abstract Class for the Training component.
    /// </summary>
    [DebuggerNonUserCode]
    public abstract class AbstractTrainingObserver
    {

        // Pre and Post Hook Declarations below

        public abstract void PreCreateCourseEnrollment(DBSession session, TrainingCourse trainingCourse, User user);

        /// <summary>
        /// Receives the creation arguments but not the new CourseEnrollment, which the interceptor
        /// returns to its caller only after this hook.
        /// </summary>
        public abstract void PostCreateCourseEnrollment(DBSession session, TrainingCourse trainingCourse, User user);

        /// <summary>
        /// Called with the course before the delegator persists it; its Post counterpart receives
        /// the same reference afterwards.
        /// </summary>
        public abstract void PrePersistTrainingCourse(DBSession session, TrainingCourse o);

        public abstract void PostPersistTrainingCourse(DBSession session, TrainingCourse o);

        public abstract void PreDeleteTrainingCourse(DBSession session, TrainingCourse o);

        public abstract void PostDeleteTrainingCourse(DBSession session, TrainingCourse o);

        /// <summary>
        /// The Get hooks see only the requested id, never the retrieved object.
        /// </summary>
        public abstract void PreGetTrainingCourse(DBSession session, object id);

        public abstract void PostGetTrainingCourse(DBSession session, object id);

        public abstract void PreGetTrainingCourseInfo(DBSession session, object id);

        public abstract void PostGetTrainingCourseInfo(DBSession session, object id);

        /// <summary>
        /// The GetAll hooks receive only the session, since the operations take no filter.
        /// </summary>
        public abstract void PreGetAllTrainingCourses(DBSession session);

        public abstract void PostGetAllTrainingCourses(DBSession session);

        public abstract void PreGetAllTrainingCourseInfos(DBSession session);

        public abstract void PostGetAllTrainingCourseInfos(DBSession session);

        /// <summary>
        /// Convert is overloaded by info type: TrainingInterceptor's course Convert calls this
        /// pair, and its enrollment Convert calls the CourseEnrollmentInfo pair.
        /// </summary>
        public abstract void PreConvert(DBSession session, TrainingCourseInfo info);

        public abstract void PostConvert(DBSession session, TrainingCourseInfo info);

        /// <summary>
        /// Receives the name exactly as the caller passed it, including null.
        /// </summary>
        public abstract void PreFindTrainingCoursesByName(DBSession session, string name);

        public abstract void PostFindTrainingCoursesByName(DBSession session, string name);

        public abstract void PrePersistCourseEnrollment(DBSession session, CourseEnrollment o);

        public abstract void PostPersistCourseEnrollment(DBSession session, CourseEnrollment o);

        public abstract void PreDeleteCourseEnrollment(DBSession session, CourseEnrollment o);

        public abstract void PostDeleteCourseEnrollment(DBSession session, CourseEnrollment o);

        public abstract void PreGetCourseEnrollment(DBSession session, object id);

        public abstract void PostGetCourseEnrollment(DBSession session, object id);

        public abstract void PreGetAllCourseEnrollments(DBSession session);

        public abstract void PostGetAllCourseEnrollments(DBSession session);

        public abstract void PreGetAllCourseEnrollmentInfos(DBSession session);

        public abstract void PostGetAllCourseEnrollmentInfos(DBSession session);

        public abstract void PreConvert(DBSession session, CourseEnrollmentInfo info);

        public abstract void PostConvert(DBSession session, CourseEnrollmentInfo info);

        /// <summary>
        /// Receives the user whose enrollments are being looked up.
        /// </summary>
        public abstract void PreFindCourseEnrollments(DBSession session, User user);

        public abstract void PostFindCourseEnrollments(DBSession session, User user);

    }
}
