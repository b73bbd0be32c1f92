using System;
using System.Diagnostics;

using BrariVan.Framework.ErrorHandling;
using BrariVan.Framework.Component;
using BrariVan.Utility.Common.Logging;
using BrariVan.Core.Security;
using BrariVan.Core.Credential;
using BrariVan.Core.Configuration;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.BOM.Administration;
using BrariVan.Utility.Common;


namespace BrariVan.Business.Training
{
    /// <summary>
    /// Factory class for the Training component.
    /// </summary>
    [DebuggerNonUserCode]
    public static class TrainingFactory
    {
		#region Private Members

        private static bool _isInitialized = false;
        private static String _wrapperImplementationClass;
        private static Type _wrapperImplementationClassType;
        
        private static AbstractTrainingObserver _observer;
        private static string _observerClass;
        private static Type _observerClassType;

        private static object FactoryInitializationLock = new object();

        private static AbstractTrainingObserver Observer
        {
            get { return _observer; }
            set { _observer = value; }
        }

        private static void InitializeDeploymentInformation()
        {
            // Wrapper implementation
            _wrapperImplementationClass = Training.ConfigurationManager.DeploymentSpec.ImplementationClass;
            _observerClass = Training.ConfigurationManager.DeploymentSpec.ObserverClass;
        }

		#endregion

		#region Public Methods

        /// <summary>
		/// Gets the instance information corresponding to the Default instance.
		/// </summary>
        [DebuggerNonUserCode]
        public static InstanceInformation GetInstanceInformation()
		{
            // Builds a full instance with null credentials just to read its instance information.
            return GetInstance(null).GetInstanceInformation();
		}

		/// <summary>
		/// Gets a local instance of the Training.
		/// </summary>
		/// <param name="credentials">The credentials to initialize the instance with.</param>
        [DebuggerNonUserCode]
        public static Training GetInstance(SecurityCredentials credentials)
		{
            return GetInstance(ComponentInstanceType.SecurityDelegate, credentials, null, 0);
		}

        /// <summary>
		/// Gets an instance of the Training that calls operations on the given host and port.
		/// </summary>
		/// <param name="credentials">The <see cref="SecurityCredentials"/> to initialize the instance with.</param>
		/// <param name="host">The remote host to call operations on.</param>
		/// <param name="port">The remote port on the host to call operations on.</param>
        [DebuggerNonUserCode]
        public static Training GetInstance(SecurityCredentials credentials, String host, int port)
        {
            return GetInstance(ComponentInstanceType.SecurityDelegate, credentials, host, port);
        }

		#endregion

		#region Private Operations

		/// <summary>
		/// requestedInstanceType is not read; the loaded class is always the Interceptor variant
		/// built from configuration.
		/// </summary>
		private static Training GetInstance(ComponentInstanceType requestedInstanceType, SecurityCredentials credentials, String host, int port)
		{
			try		
			{
                // _isInitialized is set only after every check has passed, so a failed bootstrap
                // leaves it false and the next call tries again.
                if (!_isInitialized)
                {

                    // Implement Double Check Locking to avoid synchronizing if the factory is already initialized
                    lock (FactoryInitializationLock)
                    {
                        // Checked again inside the lock because another thread may have finished
                        // initialization while this one waited.
                        if (!_isInitialized)
                        {    
                            InitializeDeploymentInformation();

                            // A missing implementation class is a configuration error; nothing can
                            // be built without it.
                            if (ValueUtility.IsEmptyOrNullString(_wrapperImplementationClass))
                            {
                                throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError,
                                    "Implementation class not specified in configuration.");
                            }

                            String instanceTypeString = ComponentInstanceType.Interceptor.ToString();

                            // Start tracing against the component logging category
                            BrariVan.Utility.Common.Stopwatch traceStopwatch = Log.TraceIn(Training.ServiceLoggingCategory);

                            // Build the wrapper class name from the configured implementation class
                            String[] classParts = _wrapperImplementationClass.Split(',');
                            // Keeps the namespace and assembly and swaps the type name;
                            // "A.B.TrainingImpl, Asm" becomes "A.B.TrainingInterceptor, Asm". A
                            // value with no comma throws here and is wrapped below.
                            String classToLoad =
                            classParts[0].Substring(0, classParts[0].LastIndexOf(".")) +
                            ".Training" +
                            instanceTypeString +
                            "," +
                            classParts[1];

                            // Type.GetType returns null rather than throwing when the type is not
                            // found, hence the explicit check.
                            _wrapperImplementationClassType = Type.GetType(classToLoad);
                            if (_wrapperImplementationClassType == null)
                            {
                                throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError,
                                    "Cannot load type: " + classToLoad);
                            }

                            // The observer is optional; only a configured but unloadable class is
                            // an error.
                            if (ValueUtility.IsNotEmptyOrNullString(_observerClass))
                            {
                                _observerClassType = Type.GetType(_observerClass);
                                if (_observerClassType == null)
                                {
                                    throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError,
                                        "Cannot load type: " + _observerClass);
                                }
                            }


                            Log.TraceOut(Training.ServiceLoggingCategory, traceStopwatch);


                            _isInitialized = true;
                        }
                    }
                }

                // A null result is only possible if the wrapper type failed to load;
                // initialization throws first in that case.
                Training retVal = null;
                if (_wrapperImplementationClassType != null)
                {
                    retVal = (Training)Activator.CreateInstance(_wrapperImplementationClassType);
                
                    // Host and port are applied only when supplied; the interceptor ignores both.
                    if(ValueUtility.IsNotEmptyOrNullString(host))
                    {
                        retVal.Host = host;
                    }
                    if(port > 0)
                    {
                        retVal.Port = port;
                    }

                    // Credentials are set before the observer is attached; null is passed through
                    // for the default instance.
                    retVal.OnInit(credentials);

                    if (_observerClassType != null)
                    {
                        // One observer is created lazily and shared by every instance the factory
                        // returns. The lock keeps threads that ask at once from each creating one.
                        lock (FactoryInitializationLock)
                        {
                            if (Observer == null)
                            {
                                Observer = (AbstractTrainingObserver)Activator.CreateInstance(_observerClassType);
                            }
                        }
                        
                        retVal.Observer = Observer;
                    }
                }
				return retVal;
			}
            catch (BaseException)
			{
				// BaseException-derived errors propagate unwrapped, keeping their own codes.
				throw;
			}
			catch (Exception ex)
			{
				Log.Error(Training.ServiceLoggingCategory, ex);
				// Any other failure is logged and rewrapped as a component initialization error.
				throw new TrainingException(ex, ErrorCode.ComponentInitializationError); 
			}
		}

		#endregion
    }
}
