// Stand-in for the framework that the Training component runs on: value helpers, stopwatch,
// logging and the code generation hints.
using System;

namespace BrariVan.Utility.Common
{
    /// <summary>
    /// Helpers for plain values.
    /// </summary>
    public static class ValueUtility
    {
        /// <summary>
        /// Tells whether a string is null or empty.
        /// </summary>
        public static bool IsEmptyOrNullString(String value)
        {
            return String.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Tells whether a string holds at least one character.
        /// </summary>
        public static bool IsNotEmptyOrNullString(String value)
        {
            return !String.IsNullOrEmpty(value);
        }
    }

    /// <summary>
    /// Measures the time since it was created.
    /// </summary>
    public class Stopwatch
    {
        /// <summary>
        /// Initializes and starts a new stopwatch.
        /// </summary>
        public Stopwatch()
        {
            _watch = System.Diagnostics.Stopwatch.StartNew();
        }

        /// <summary>
        /// The time elapsed since the stopwatch started.
        /// </summary>
        public TimeSpan Elapsed
        {
            get { return _watch.Elapsed; }
        }

        private readonly System.Diagnostics.Stopwatch _watch;
    }
}

namespace BrariVan.Utility.Common.Logging
{
    /// <summary>
    /// A named category that log lines are written under.
    /// </summary>
    public class LoggingCategory
    {
        /// <summary>
        /// Initializes a new category with its name.
        /// </summary>
        public LoggingCategory(String name)
        {
            Name = name;
        }

        /// <summary>
        /// The category's name.
        /// </summary>
        public readonly String Name;
    }

    /// <summary>
    /// Writes one line a call, with its level and category, to standard error.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Traces the start of a piece of work and returns the stopwatch that times it.
        /// </summary>
        public static BrariVan.Utility.Common.Stopwatch TraceIn(LoggingCategory category)
        {
            Write("TRACE", category, "in");
            return new BrariVan.Utility.Common.Stopwatch();
        }

        /// <summary>
        /// Traces the end of a piece of work with the time it took.
        /// </summary>
        public static void TraceOut(LoggingCategory category, BrariVan.Utility.Common.Stopwatch stopwatch)
        {
            Write("TRACE", category, "out after " + stopwatch.Elapsed.TotalMilliseconds + " ms");
        }

        /// <summary>
        /// Logs an error.
        /// </summary>
        public static void Error(LoggingCategory category, Exception exception)
        {
            Write("ERROR", category, exception.ToString());
        }

        /// <summary>
        /// Logs a warning.
        /// </summary>
        public static void Warn(LoggingCategory category, String message)
        {
            Write("WARN", category, message);
        }

        private static void Write(String level, LoggingCategory category, String message)
        {
            Console.Error.WriteLine(level + " [" + category.Name + "] " + message);
        }
    }
}

namespace BrariVan.Utility.CodeGeneration
{
    /// <summary>
    /// A hint that names the DAO method behind a component method and, where one is needed,
    /// the securable operation that guards it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DAOMethodAttribute : Attribute
    {
        /// <summary>
        /// Initializes a hint with no securable operation.
        /// </summary>
        public DAOMethodAttribute(String domain, String daoMethod, String methodName)
            : this(domain, daoMethod, methodName, null)
        {
        }

        /// <summary>
        /// Initializes a hint whose method is guarded by a securable operation.
        /// </summary>
        public DAOMethodAttribute(String domain, String daoMethod, String methodName, String securableOperation)
        {
            Domain = domain;
            DAOMethod = daoMethod;
            MethodName = methodName;
            SecurableOperation = securableOperation;
        }

        /// <summary>The security domain.</summary>
        public readonly String Domain;

        /// <summary>The DAO method, as Class.Method with its parameter types where it is overloaded.</summary>
        public readonly String DAOMethod;

        /// <summary>The component method.</summary>
        public readonly String MethodName;

        /// <summary>The securable operation, null where there is none.</summary>
        public readonly String SecurableOperation;
    }
}
