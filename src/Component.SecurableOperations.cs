using System;

using BrariVan.Core.Security;

namespace BrariVan.Business.Training
{    
    /// <summary>
    /// Provides a strongly-typed singleton instance of the securable 
    /// operations associated with the component.
    /// </summary>
    public class TrainingSecurableOperations  : ComponentSecurableOperations
    { 
        /// <summary>
        /// Defines the security domain.  This is used to uniquely identify
        /// the component.  Security domains are defined within a single
        /// namespace and are unique across an entire installation of Ramp.
        /// </summary>
        protected const String SecurityDomain = "Training";    

        /// <summary>
        /// Initializes a new instance of the <see cref="TrainingSecurableOperations"/> class.
        /// </summary>
        protected TrainingSecurableOperations()
        {
            // Each operation is registered once, here, when the singleton is built.
            this.AddOperation(AddTraining);
            this.AddOperation(ViewTraining);
            this.AddOperation(ModifyTraining);
            this.AddOperation(DeleteTraining);
        }

        /// <summary>
        /// Gets the single instance of the securable operations for this component.
        /// </summary>
        public static TrainingSecurableOperations Instance
        {
            get
            {
                return _instance;
            }
        }

        #region Securable Operations

        /// <summary>
        /// This is static readonly, not const, so it must be declared above AddTraining; otherwise
        /// the localizer lookup would see 0.
        /// </summary>
        private static readonly int MetadataIDAddTraining = 3654;
        /// <summary>
        /// Securable operation: adds training data.
        /// </summary>
        public static readonly SecurableOperation AddTraining = ComponentSecurableOperations.CreateOperation(SecurityDomain, SecurableDataPermission.Insert.ToString(), ComponentSecurableOperations.Localizer[MetadataIDAddTraining],
            SecurableOperationPermission.Grant);

        /// <summary>
        /// Same ordering rule: this must precede DeleteTraining so the lookup gets the real ID.
        /// </summary>
        private static readonly int MetadataIDDeleteTraining = 3656;
        /// <summary>
        /// Securable operation: deletes training data.
        /// </summary>
        public static readonly SecurableOperation DeleteTraining = ComponentSecurableOperations.CreateOperation(SecurityDomain, SecurableDataPermission.Delete.ToString(), ComponentSecurableOperations.Localizer[MetadataIDDeleteTraining],
            SecurableOperationPermission.Grant);

        /// <summary>
        /// Must precede ModifyTraining for the same reason.
        /// </summary>
        private static readonly int MetadataIDModifyTraining = 3655;
        /// <summary>
        /// Securable operation: modifies training data.
        /// </summary>
        public static readonly SecurableOperation ModifyTraining = ComponentSecurableOperations.CreateOperation(SecurityDomain, SecurableDataPermission.Edit.ToString(), ComponentSecurableOperations.Localizer[MetadataIDModifyTraining],
            SecurableOperationPermission.Grant);
        
        /// <summary>
        /// Must precede ViewTraining for the same reason.
        /// </summary>
        private static readonly int MetadataIDViewTraining = 3657;
        /// <summary>
        /// Securable operation: views training data.
        /// </summary>
        public static readonly SecurableOperation ViewTraining = ComponentSecurableOperations.CreateOperation(SecurityDomain, SecurableDataPermission.View.ToString(), ComponentSecurableOperations.Localizer[MetadataIDViewTraining], 
            SecurableOperationPermission.Grant);

        #endregion

        /// <summary>
        /// Static fields initialize in textual order, so this instance must stay below the
        /// operation fields; declared above them, the constructor would add null operations.
        /// </summary>
        private static TrainingSecurableOperations _instance = new TrainingSecurableOperations();
    }
}
