// Stand-in for the framework that the Training component runs on: component contract,
// component attributes and instance information.
using System;

namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Contract of a business component; its members are declared by each component.
    /// </summary>
    public interface IComponent : IDisposable
    {
    }

    /// <summary>
    /// Names a component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ComponentNameAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance with the component's name.
        /// </summary>
        public ComponentNameAttribute(String name)
        {
            Name = name;
        }

        /// <summary>
        /// The component's name.
        /// </summary>
        public readonly String Name;
    }

    /// <summary>
    /// Gives the kind of a component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ComponentTypeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance with the component's kind.
        /// </summary>
        public ComponentTypeAttribute(String type)
        {
            Type = type;
        }

        /// <summary>
        /// The component's kind.
        /// </summary>
        public readonly String Type;
    }

    /// <summary>
    /// Gives the kind of a component method, such as "visible".
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ComponentMethodTypeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance with the method's kind.
        /// </summary>
        public ComponentMethodTypeAttribute(String type)
        {
            Type = type;
        }

        /// <summary>
        /// The method's kind.
        /// </summary>
        public readonly String Type;
    }

    /// <summary>
    /// The kinds of instance that a component factory can build.
    /// </summary>
    public enum ComponentInstanceType
    {
        /// <summary>An instance that checks security and runs the operations.</summary>
        SecurityDelegate,
        /// <summary>An instance that wraps the security delegate.</summary>
        Interceptor
    }

    /// <summary>
    /// Describes a component instance: the component, the class that implements it and the machine it runs on.
    /// </summary>
    public class InstanceInformation
    {
        /// <summary>
        /// Initializes a new instance of the InstanceInformation class.
        /// </summary>
        public InstanceInformation(String componentName, String implementationClass, String machineName)
        {
            ComponentName = componentName;
            ImplementationClass = implementationClass;
            MachineName = machineName;
        }

        /// <summary>
        /// The component's name.
        /// </summary>
        public readonly String ComponentName;

        /// <summary>
        /// The class that implements the component.
        /// </summary>
        public readonly String ImplementationClass;

        /// <summary>
        /// The machine that the instance runs on.
        /// </summary>
        public readonly String MachineName;
    }
}
