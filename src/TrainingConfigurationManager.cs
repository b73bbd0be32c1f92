using System.Diagnostics;

using BrariVan.Core.Configuration;

namespace BrariVan.Business.Training
{
    /// <summary>
    /// Very Specific Configuration for Other items like Ramp Container or Ramp Web Service listeners
    /// </summary>
    [DebuggerNonUserCode]
    public class OtherTrainingConfiguration : OtherComponentConfiguration
    {
        /// <summary>
        /// The internal constructor means only this assembly creates it;
        /// TrainingConfigurationManager hands out one cached copy.
        /// </summary>
        internal OtherTrainingConfiguration() : base("BrariVan.Business.Training") { }
    }

    /// <summary>
    /// Configuration class for the Training component.
    /// </summary>
    [DebuggerNonUserCode]
    public class TrainingConfigurationManager
    {
        /// <summary>
        /// Internal; Training.ConfigurationManager is the intended single access point.
        /// </summary>
        internal TrainingConfigurationManager() { }

        /// <summary>
        /// Gets the <see cref="ComponentDeploymentSpec"/> for the component.  This object specifies the assembly and type that is used when 
        /// Ramp instantiates the implementation class for the component.
        /// </summary>
        public virtual ComponentDeploymentSpec DeploymentSpec
        {
            get
            {
                // Built once per manager and cached; later configuration changes are not reread
                // through this object.
                if (_componentDeploymentSpec == null)
                {
                    _componentDeploymentSpec = new ComponentDeploymentSpec("BrariVan.Business.Training");
                }
                return _componentDeploymentSpec;
            }
        }

        /// <summary>
        /// Gets the loose configuration information for listeners
        /// </summary>
        public virtual OtherTrainingConfiguration OtherConfiguration
        {
            get
            {
                if (_otherTrainingConfiguration == null)
                {
                    _otherTrainingConfiguration = new OtherTrainingConfiguration();
                }
                return _otherTrainingConfiguration;
            }
        }

        /// <summary>
        /// Saves the configuration information for this component to the Ramp Global Configuration.  This is typically an XML file.
        /// </summary>
        public void SaveConfiguration(ConfigurationSection componentRootSection)
        {
            // Same write as Training.SaveConfiguration for this component name.
            RampComponentConfiguration.SaveComponentConfiguration("BrariVan.Business.Training", componentRootSection);
        }

        private ComponentDeploymentSpec _componentDeploymentSpec = null;
        private OtherTrainingConfiguration _otherTrainingConfiguration = null;
    }
}
