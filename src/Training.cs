using System;
using System.Diagnostics;

using BrariVan.Framework.Component;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM;
using BrariVan.Utility.Common.Logging;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Training;
using BrariVan.Utility.CodeGeneration;

namespace BrariVan.Business.Training
{
    /// <summary>
	/// Defines the service-layer interface IComponent.
    /// </summary>
    [ComponentName("Training")]
    [ComponentType("Component")]
    // Hints.  These are the hints indicating which DAO methods to generate methods for
    // To limit CRUD methods: Persist, Delete, Retrieve, GetAll, GetAllInfos, Convert
    // To generate everything but Persist, Delete, etc. (catch all method): FindXX....    
    [DAOMethodAttribute("Training", "TrainingCourseDAO.Persist", "PersistTrainingCourse", "ModifyTraining")]
    [DAOMethodAttribute("Training", "TrainingCourseDAO.Delete", "DeleteTrainingCourse", "DeleteTraining")] 
    [DAOMethodAttribute("Training", "TrainingCourseDAO.Retrieve(DBSession,Object)", "GetTrainingCourse")]
    [DAOMethodAttribute("Training", "TrainingCourseDAO.RetrieveInfo(DBSession,Object)", "GetTrainingCourseInfo")]
    [DAOMethodAttribute("Training", "TrainingCourseDAO.GetAll", "GetAllTrainingCourses")]
    [DAOMethodAttribute("Training", "TrainingCourseDAO.GetAllInfos", "GetAllTrainingCourseInfos")]
    [DAOMethodAttribute("Training", "TrainingCourseDAO.Convert", "Convert")]
    [DAOMethodAttribute("Training", "TrainingCourseDAO.GetAllByName", "FindTrainingCoursesByName")]
              
    [DAOMethodAttribute("Training", "CourseEnrollmentDAO.Persist", "PersistCourseEnrollment")]
    [DAOMethodAttribute("Training", "CourseEnrollmentDAO.Delete", "DeleteCourseEnrollment")] 
    [DAOMethodAttribute("Training", "CourseEnrollmentDAO.Retrieve(DBSession,Object)", "GetCourseEnrollment")]
    [DAOMethodAttribute("Training", "CourseEnrollmentDAO.GetAll", "GetAllCourseEnrollments")]
    [DAOMethodAttribute("Training", "CourseEnrollmentDAO.GetAllInfos", "GetAllCourseEnrollmentInfos")]
    [DAOMethodAttribute("Training", "CourseEnrollmentDAO.Convert", "Convert")]
    [DAOMethodAttribute("Training", "CourseEnrollmentDAO.FindForUser", "FindCourseEnrollments")]
    public abstract class Training : IComponent
    {
        /// <summary>
        /// Gets the service logging category for the Training component, used internally for debugging purposes.
        /// </summary>
        public static LoggingCategory ServiceLoggingCategory
        {
            [DebuggerNonUserCode]
            get
            {
                // This lazy init takes no lock, so concurrent first calls may each build a
                // category; the last assignment is the one kept.
                if (_serviceLoggingCategory == null)
                {
                    _serviceLoggingCategory = new LoggingCategory("Training");
                }
                return _serviceLoggingCategory;
            }
        }

        /// <summary>
        /// Gets the built-in <see cref="TrainingConfigurationManager"/> that manages the component configuration.
        /// </summary>
        public static TrainingConfigurationManager ConfigurationManager
        {
            [DebuggerNonUserCode]
            get
            {
                // Same unlocked lazy pattern; callers may briefly see different manager instances
                // on first access.
                if (_configurationManager == null)
                {
                    _configurationManager = new TrainingConfigurationManager();
                }
                return _configurationManager;
            }
        }

        /// <summary>
        /// Gets the local configuration information for this component from the Ramp Global Configuration.
        /// </summary>
        public static ConfigurationSection Configuration
        {
            // Not cached: each access asks the global configuration again, so later saves are seen
            // here.
            [DebuggerNonUserCode]
            get
            {
                return RampComponentConfiguration.GetComponentConfiguration("BrariVan.Business.Training");
            }
        }

        /// <summary>
        /// Gets the remote configuration information for this component from the Ramp Global Configuration.
        /// </summary>
        public static ConfigurationSection RemoteConfiguration
        {
            // Also uncached, unlike ConfigurationDefault, which keeps the first result for the
            // process lifetime.
            [DebuggerNonUserCode]
            get
            {
                return RampComponentConfiguration.GetComponentRemoteConfiguration("BrariVan.Business.Training");
            }
        }

        /// <summary>
        /// Gets the local configuration information for this component from configuration information embedded within 
        /// the assembly for Ramp Generic containers.
        /// </summary>
        public static ConfigurationSection ConfigurationDefault
        {
            [DebuggerNonUserCode]
            get
            {
                // The embedded default is read once and cached; a null result is read again on the
                // next access.
                if (_componentConfigurationDefault == null)
                {
                    _componentConfigurationDefault = RampComponentConfiguration.GetComponentConfigurationDefault("BrariVan.Business.Training");
                }

                return _componentConfigurationDefault;
            }
        }

        /// <summary>
        /// Saves the configuration information for this component to the Ramp Global Configuration.  This is typically an XML file.
        /// </summary>
        public static void SaveConfiguration(ConfigurationSection componentConfiguration)
        {
            // Writes the section for this component name only.
            RampComponentConfiguration.SaveComponentConfiguration("BrariVan.Business.Training", componentConfiguration);
        }

        /// <summary>
        /// Saves the remote configuration information for this component to the Ramp Global Configuration.  This is typically an XML file.
        /// </summary>
        public static void SaveRemoteConfiguration(ConfigurationSection componentConfiguration)
        {
            RampComponentConfiguration.SaveComponentRemoteConfiguration("BrariVan.Business.Training", componentConfiguration);
        }

        /// <summary>
		/// Initializes a new instance of the Training class.
        /// Protected to prevent direct instantiation of Training, since it
        /// is abstract.
		/// Ramp developers use TrainingFactory to acquire instances.
		/// </summary>
        protected Training() 
		{
		}

        private static LoggingCategory _serviceLoggingCategory = null;
        private static TrainingConfigurationManager _configurationManager = null;
        private static ConfigurationSection _componentConfigurationDefault = null;

		/// <summary>
        /// Creates a new CourseEnrollment instance.
        /// </summary>
        /// <param name="session">The <see cref="DBSession"/> to create the instance on.</param>
        /// <param name="trainingCourse">The Training Course where this Course Enrollment is being created for.</param>
        [ComponentMethodType("visible")]
        public abstract CourseEnrollment CreateCourseEnrollment(DBSession session,
            TrainingCourse trainingCourse,
            User user);

        /// <summary>
		/// Disposes instance data for the Training.
		/// </summary>
		public abstract void OnDispose();

		/// <summary>
		/// Initializes instance data for the Training, usually called by a factory.
		/// </summary>
        /// <param name="initData">
		/// The initial data to initialize the object with.
		/// This is a sealed class so you cannot redefine the type.
		/// </param>
		public abstract void OnInit(object initData);

		/// <summary>
		/// Called after initialization of service to allow reinitialization to occur.
		/// </summary>
		/// <param name="initData">The credentials required to reinitialize the Training instance</param>
		public abstract void OnReinit(object initData);

		/// <summary>
		/// Called when the service is registered in the object cache.
		/// </summary>
		public abstract void OnRegister();

		/// <summary>
		/// Called before the service is released from the object cache.
		/// </summary>
		public abstract void OnRelease();

       /// <summary>
		/// Gets the instance information corresponding to this object.
		/// </summary>
		public abstract InstanceInformation GetInstanceInformation();

        /// <summary>
        /// Sets the observer against this component.
        /// </summary>
        public abstract AbstractTrainingObserver Observer { get; set; }

        /// <summary>
        /// Sets the host against this component.
        /// </summary>
        public abstract String Host { get; set; }

        /// <summary>
        /// Sets the port against this component.
        /// </summary>
        public abstract int Port { get; set; }
		

		/// <summary>
		/// Releases resources held by the object.
		/// </summary>
		/// <seealso cref="OnDispose"/>
		public abstract void Dispose();
		
		// Course persist and delete are the only methods whose DAO hint names a securable
		// operation: ModifyTraining for persist, DeleteTraining for delete.
		public abstract void PersistTrainingCourse(DBSession session, TrainingCourse o);

		public abstract void DeleteTrainingCourse(DBSession session, TrainingCourse o);

		// The id is untyped and goes to the DAO as given.
		public abstract TrainingCourse GetTrainingCourse(DBSession session, object id);

		public abstract TrainingCourseInfo GetTrainingCourseInfo(DBSession session, object id);

		public abstract TrainingCourseCollection GetAllTrainingCourses(DBSession session);

		public abstract TrainingCourseInfoCollection GetAllTrainingCourseInfos(DBSession session);

		// Convert is overloaded by info type; the course and enrollment variants share a name.
		public abstract TrainingCourse Convert(DBSession session, TrainingCourseInfo info);

		// Name matching semantics are those of TrainingCourseDAO.GetAllByName.
		public abstract TrainingCourseCollection FindTrainingCoursesByName(DBSession session, string name);
		
		public abstract void PersistCourseEnrollment(DBSession session, CourseEnrollment o);

		public abstract void DeleteCourseEnrollment(DBSession session, CourseEnrollment o);

		public abstract CourseEnrollment GetCourseEnrollment(DBSession session, object id);

		public abstract CourseEnrollmentCollection GetAllCourseEnrollments(DBSession session);

		public abstract CourseEnrollmentInfoCollection GetAllCourseEnrollmentInfos(DBSession session);

		public abstract CourseEnrollment Convert(DBSession session, CourseEnrollmentInfo info);

		// Enrollments are filtered by user through CourseEnrollmentDAO.FindForUser.
		public abstract CourseEnrollmentCollection FindCourseEnrollments(DBSession session, User user);
	}
}
