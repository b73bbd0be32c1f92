/*
 * Wraps the configured implementation class, the secure delegator, so that every call carries the
 * stored credentials and is bracketed by observer hooks. TrainingFactory creates this type by
 * name. It then sets Host and Port, calls OnInit with the credentials, and assigns the observer it
 * shares across instances. OnInit keeps the credentials and builds and initializes the delegator;
 * every operation depends on both. Each operation runs the Pre hook, hands the call to the
 * delegator with _credentials, runs the Post hook and returns the delegator's result unchanged.
 * The lifecycle methods pass straight through to the delegator. Dispose clears the delegator, the
 * credentials and the observer.
 */
using System;
using System.Diagnostics;


using BrariVan.Framework.Component;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common.Logging;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.BOM.Administration;


namespace BrariVan.Business.Training
{
    /// <summary>
    /// Component wrapper implementation for the Training component.
    /// </summary>
    [DebuggerNonUserCode]
    public class TrainingInterceptor : Training
    {
        /// <summary>
        /// Gets or sets the secure delegator that operations are passed on to.
        /// </summary>
        public ITrainingSecureDelegator SecureDelegator
        {
            // OnInit assigns this setter. Any delegator set later receives the credentials stored
            // at OnInit.
            set
            {
                _secureDelegator = value;
            }
            get
            {
                return _secureDelegator;
            }
        }        

        /// <summary>
        /// Not Implemented
        /// </summary>
        public override String Host
        {
            // TrainingFactory calls this setter when a non-empty host is given, but the value is
            // dropped and the getter always returns "N/A".
            set
            {
                
            }
            get
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public override int Port
        {
            // TrainingFactory calls this setter when port is above 0, for example 8080, but the
            // value is dropped and the getter always returns -1.
            set
            {
                
            }
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Creates a new CourseEnrollment instance.
        /// </summary>
        /// <param name="session">The <see cref="DBSession"/> to create the instance on.</param>
        /// <param name="trainingCourse">The Training Course where this Course Enrollment is being created for.</param>
        public override CourseEnrollment CreateCourseEnrollment(DBSession session, TrainingCourse trainingCourse, User user)
        {
            // Every operation passes the credentials stored by OnInit, so OnInit, which also
            // creates SecureDelegator, must run before any call.
            if (Observer != null)
            {
                Observer.PreCreateCourseEnrollment(session, trainingCourse, user);
            }
            // If the delegator throws, the exception propagates as is and the Post hook below is
            // skipped.
            CourseEnrollment retVal = SecureDelegator.CreateCourseEnrollment(_credentials, session, trainingCourse, user);
            if (Observer != null)
            {
                // The Post hook receives only the arguments, not retVal.
                Observer.PostCreateCourseEnrollment(session, trainingCourse, user);
            }

            return retVal;
        }

		public override void PersistTrainingCourse(DBSession session, TrainingCourse o)
		{
			if (Observer != null)
			{
				Observer.PrePersistTrainingCourse(session, o);
			}
			// The call runs with the credentials captured at OnInit, not with anything passed per
			// call.
			SecureDelegator.PersistTrainingCourse(_credentials, session, o);
			if (Observer != null)
			{
				Observer.PostPersistTrainingCourse(session, o);
			}
		}

		public override void DeleteTrainingCourse(DBSession session, TrainingCourse o)
		{
			if (Observer != null)
			{
				Observer.PreDeleteTrainingCourse(session, o);
			}
			SecureDelegator.DeleteTrainingCourse(_credentials, session, o);
			if (Observer != null)
			{
				Observer.PostDeleteTrainingCourse(session, o);
			}
		}

		public override TrainingCourse GetTrainingCourse(DBSession session, object id)
		{
			if (Observer != null)
			{
				Observer.PreGetTrainingCourse(session, id);
			}
			// Whatever the delegator returns, including null, is passed through without checks.
			TrainingCourse retVal = SecureDelegator.GetTrainingCourse(_credentials, session, id);
			if (Observer != null)
			{
				Observer.PostGetTrainingCourse(session, id);
			}
			return retVal;
		}

		public override TrainingCourseInfo GetTrainingCourseInfo(DBSession session, object id)
		{
			if (Observer != null)
			{
				Observer.PreGetTrainingCourseInfo(session, id);
			}
			TrainingCourseInfo retVal = SecureDelegator.GetTrainingCourseInfo(_credentials, session, id);
			if (Observer != null)
			{
				Observer.PostGetTrainingCourseInfo(session, id);
			}
			return retVal;
		}

		public override TrainingCourseCollection GetAllTrainingCourses(DBSession session)
		{
			if (Observer != null)
			{
				Observer.PreGetAllTrainingCourses(session);
			}
			// The Post hook runs after the whole collection has been fetched, but it cannot see
			// the collection.
			TrainingCourseCollection retVal = SecureDelegator.GetAllTrainingCourses(_credentials, session);
			if (Observer != null)
			{
				Observer.PostGetAllTrainingCourses(session);
			}
			return retVal;
		}

		public override TrainingCourseInfoCollection GetAllTrainingCourseInfos(DBSession session)
		{
			if (Observer != null)
			{
				Observer.PreGetAllTrainingCourseInfos(session);
			}
			TrainingCourseInfoCollection retVal = SecureDelegator.GetAllTrainingCourseInfos(_credentials, session);
			if (Observer != null)
			{
				Observer.PostGetAllTrainingCourseInfos(session);
			}
			return retVal;
		}

		public override TrainingCourse Convert(DBSession session, TrainingCourseInfo info)
		{
			if (Observer != null)
			{
				Observer.PreConvert(session, info);
			}
			// The Pre and Post calls around this line bind to the TrainingCourseInfo overloads
			// because of info's declared type.
			TrainingCourse retVal = SecureDelegator.Convert(_credentials, session, info);
			if (Observer != null)
			{
				Observer.PostConvert(session, info);
			}
			return retVal;
		}

		public override TrainingCourseCollection FindTrainingCoursesByName(DBSession session, string name)
		{
			if (Observer != null)
			{
				Observer.PreFindTrainingCoursesByName(session, name);
			}
			// The name reaches the delegator unchanged; any validation or matching happens there.
			TrainingCourseCollection retVal = SecureDelegator.FindTrainingCoursesByName(_credentials, session, name);
			if (Observer != null)
			{
				Observer.PostFindTrainingCoursesByName(session, name);
			}
			return retVal;
		}

		public override void PersistCourseEnrollment(DBSession session, CourseEnrollment o)
		{
			if (Observer != null)
			{
				Observer.PrePersistCourseEnrollment(session, o);
			}
			// The Post hook follows only a normal return, so an observer sees a completed persist
			// only when no exception occurred.
			SecureDelegator.PersistCourseEnrollment(_credentials, session, o);
			if (Observer != null)
			{
				Observer.PostPersistCourseEnrollment(session, o);
			}
		}

		public override void DeleteCourseEnrollment(DBSession session, CourseEnrollment o)
		{
			if (Observer != null)
			{
				Observer.PreDeleteCourseEnrollment(session, o);
			}
			SecureDelegator.DeleteCourseEnrollment(_credentials, session, o);
			if (Observer != null)
			{
				Observer.PostDeleteCourseEnrollment(session, o);
			}
		}

		public override CourseEnrollment GetCourseEnrollment(DBSession session, object id)
		{
			if (Observer != null)
			{
				Observer.PreGetCourseEnrollment(session, id);
			}
			// An id that matches nothing gives whatever the delegator returns; this method adds no
			// lookup of its own.
			CourseEnrollment retVal = SecureDelegator.GetCourseEnrollment(_credentials, session, id);
			if (Observer != null)
			{
				Observer.PostGetCourseEnrollment(session, id);
			}
			return retVal;
		}

		public override CourseEnrollmentCollection GetAllCourseEnrollments(DBSession session)
		{
			if (Observer != null)
			{
				Observer.PreGetAllCourseEnrollments(session);
			}
			CourseEnrollmentCollection retVal = SecureDelegator.GetAllCourseEnrollments(_credentials, session);
			if (Observer != null)
			{
				Observer.PostGetAllCourseEnrollments(session);
			}
			return retVal;
		}

		public override CourseEnrollmentInfoCollection GetAllCourseEnrollmentInfos(DBSession session)
		{
			if (Observer != null)
			{
				Observer.PreGetAllCourseEnrollmentInfos(session);
			}
			CourseEnrollmentInfoCollection retVal = SecureDelegator.GetAllCourseEnrollmentInfos(_credentials, session);
			if (Observer != null)
			{
				Observer.PostGetAllCourseEnrollmentInfos(session);
			}
			return retVal;
		}

		public override CourseEnrollment Convert(DBSession session, CourseEnrollmentInfo info)
		{
			if (Observer != null)
			{
				Observer.PreConvert(session, info);
			}
			// Resolves to the delegator's CourseEnrollmentInfo overload, matching the hook pair
			// above and below it.
			CourseEnrollment retVal = SecureDelegator.Convert(_credentials, session, info);
			if (Observer != null)
			{
				Observer.PostConvert(session, info);
			}
			return retVal;
		}

		public override CourseEnrollmentCollection FindCourseEnrollments(DBSession session, User user)
		{
			if (Observer != null)
			{
				Observer.PreFindCourseEnrollments(session, user);
			}
			// The user argument goes to the hooks and the delegator as the same reference.
			CourseEnrollmentCollection retVal = SecureDelegator.FindCourseEnrollments(_credentials, session, user);
			if (Observer != null)
			{
				Observer.PostFindCourseEnrollments(session, user);
			}
			return retVal;
		}

        /// <summary>
        /// Initializes instance data for the Training, usually called by a factory.
        /// </summary>
        /// <param name="initData">
        /// The initial data to initialize the object with.
        /// This is a sealed class so you cannot redefine the type.
        /// </param>
        public override void OnInit(object initData)
        {
            // A cast of null gives null credentials, and TrainingFactory.GetInstanceInformation
            // does exactly this through GetInstance(null). A non-null object of another type
            // throws InvalidCastException here, before any delegator exists.
            _credentials = (SecurityCredentials)initData;

            // The configured implementation class does the work; it is initialized as this is.
            SecureDelegator = (ITrainingSecureDelegator)Activator.CreateInstance(Type.GetType(ConfigurationManager.DeploymentSpec.ImplementationClass));
            // The delegator receives the original initData object, not the cast copy. If the
            // configured type fails to load, Activator.CreateInstance throws before this line;
            // under TrainingFactory that exception is wrapped in a TrainingException.
            SecureDelegator.OnInit(initData);
        }

        /// <summary>
        /// Called after initialization of service to allow reinitialization to occur.
        /// </summary>
        public override void OnReinit(object initData)
        {
            // Before OnInit or after Dispose there is no delegator, so this call does nothing.
            if (SecureDelegator != null)
            {
                SecureDelegator.OnReinit(initData);
            }
        }

        /// <summary>
        /// Disposes instance data for the Training.
        /// </summary>
        public override void OnDispose()
        {
            // Both disposal paths share Dispose, so they give the same cleanup.
            Dispose();
        }
		
		/// <summary>
        /// Called when the service is registered in the object cache.
        /// </summary>
        public override void OnRegister()
        {
            // Skips silently when no delegator exists.
            if (SecureDelegator != null)
            {
                SecureDelegator.OnRegister();
            }
        }

		/// <summary>
		/// This flag is static, so it is shared by all interceptors. After a failure, only the
		/// first one is logged until a release succeeds. For example, fail, fail, succeed, fail
		/// gives warnings on the first and fourth calls only.
		/// </summary>
		private static bool _logOnReleaseError = true;

        /// <summary>
        /// Called before the service is released from the object cache.
        /// </summary>
        public override void OnRelease()
        {
            try
            {
                // There is no null guard here: any exception from this line, including one from a
                // missing delegator, goes to the catch and becomes at most a warning.
                SecureDelegator.OnRelease();

                _logOnReleaseError = true;
            }
            catch (Exception ex)
            {
                if (_logOnReleaseError)
                {
                    // Log this exception
                    Log.Warn(ServiceLoggingCategory, "Problems releasing Secure Delegator. Details: " + ex.Message);
                    _logOnReleaseError = false;
                }
            }
        }

        /// <summary>
        /// A separate static flag, so release and dispose failures are throttled independently.
        /// </summary>
        private static bool _logOnDisposeError = true;

        /// <summary>
        /// Disposes resources for this object.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // When there is no delegator, nothing is disposed and the flag keeps its value.
                if (SecureDelegator != null)
                {
                    SecureDelegator.OnDispose();

                    _logOnDisposeError = true;
                }
            }
            catch (Exception ex)
            {
                if (_logOnDisposeError)
                {
                    // Log this exception
                    Log.Warn(ServiceLoggingCategory, "Problems disposing Secure Delegator. Details: " + ex.Message);
                    _logOnDisposeError = false;
                }
            }
            finally
            {
                // The finally block runs even when OnDispose throws, so a second Dispose finds no
                // delegator and does nothing. Operations after Dispose have no delegator to call.
                SecureDelegator = null;
                _credentials = null;
                // Clears only this instance's reference; the shared observer stays in
                // TrainingFactory.
                _observer = null;
            }
        }

        /// <summary>
        /// Gets the instance information corresponding to this object.
        /// </summary>
        public override InstanceInformation GetInstanceInformation()
        {
            // Requires a delegator, that is, OnInit has run and Dispose has not.
            return SecureDelegator.GetInstanceInformation();
        }

        /// <summary>
        /// Gets or sets the observer for this component.
        /// </summary>
        public override AbstractTrainingObserver Observer
		{
			set
			{
				// TrainingFactory sets this once after OnInit; while it is null, every hook call
				// is skipped.
				_observer = value;
			}
			get
			{
				return _observer;
			}
		}

		/// <summary>
		/// Set only by OnInit and passed as the first argument of every delegated operation.
		/// </summary>
		private SecurityCredentials _credentials = null;
        private ITrainingSecureDelegator _secureDelegator = null;
        private AbstractTrainingObserver _observer = null;
    }
}
