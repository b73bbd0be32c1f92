/*
 * Tests the Training factory and the interceptor it returns. An instance asked for a host and port
 * still works against the local test database, and the factory reports the component name and
 * implementation class. Lifecycle calls are passed to the secure delegator. When release or
 * dispose fails, the failure is written to standard error as a warning and does not escape the
 * call, and the delegator is gone after Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

using BrariVan.Core.BOM.Training;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.Component;
using Xunit;

namespace BrariVan.Business.Training.Tests
{
    public class FactoryTests
    {
        [Fact]
        public void InstanceForHostAndPortWorksLocallyAndDisposeLeavesNoDelegator()
        {
            using (DBSession session = TestEnvironment.CreateDatabase())
            {
                TrainingInterceptor training = (TrainingInterceptor)TrainingFactory.GetInstance(new SecurityCredentials("ann"), "localhost", 9000);
                TrainingCourse course = TestEnvironment.PersistCourse(training, session, "Safety");

                Assert.Equal("Safety", training.GetTrainingCourse(session, course.Id).Name);
                // The host reads N/A even though localhost was requested.
                Assert.Equal("N/A", training.Host);
                InstanceInformation information = TrainingFactory.GetInstanceInformation();
                Assert.Equal("Training", information.ComponentName);
                Assert.Equal(typeof(TrainingImpl).FullName, information.ImplementationClass);
                training.Dispose();
                Assert.Null(training.SecureDelegator);
            }
        }

        [Fact]
        public void LifecycleCallsPassOnAndFailuresAreLoggedOnce()
        {
            // Null credentials are enough here, as the test only drives lifecycle calls.
            TrainingInterceptor training = (TrainingInterceptor)TrainingFactory.GetInstance(null);
            // DispatchProxy.Create builds an ITrainingSecureDelegator whose calls all go to
            // FailingDelegator.Invoke, so they can be recorded without implementing the interface.
            ITrainingSecureDelegator delegator = DispatchProxy.Create<ITrainingSecureDelegator, FailingDelegator>();
            StringWriter error = new StringWriter();
            // Standard error is redirected to a StringWriter so warnings can be matched, and
            // restored in finally so a failure cannot leave later tests writing into it.
            TextWriter standardError = Console.Error;
            Console.SetError(error);
            try
            {
                training.SecureDelegator = delegator;
                training.OnReinit(null);
                training.OnRegister();
                training.OnRelease();
                training.OnRelease();
                training.OnDispose();
                // Setting the delegator again gives Dispose one to reach; the expected calls end
                // with a second OnDispose that comes from Dispose.
                training.SecureDelegator = delegator;
                training.Dispose();
            }
            finally
            {
                Console.SetError(standardError);
            }

            Assert.Equal(new String[] { "OnReinit", "OnRegister", "OnRelease", "OnRelease", "OnDispose", "OnDispose" }, ((FailingDelegator)(Object)delegator).Calls);
            // Release and dispose each throw twice, yet exactly one warning of each kind is
            // expected.
            Assert.Single(Regex.Matches(error.ToString(), "WARN .*releasing"));
            Assert.Single(Regex.Matches(error.ToString(), "WARN .*disposing"));
            Assert.Null(training.SecureDelegator);
        }

        /// <summary>
        /// A delegator that records its calls and fails to release and dispose.
        /// </summary>
        public class FailingDelegator : DispatchProxy
        {
            public List<String> Calls = new List<String>();

            protected override Object Invoke(MethodInfo targetMethod, Object[] args)
            {
                Calls.Add(targetMethod.Name);
                if (targetMethod.Name == "OnRelease" || targetMethod.Name == "OnDispose")
                {
                    throw new InvalidOperationException("broken");
                }
                return null;
            }
        }
    }
}
