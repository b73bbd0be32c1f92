// Stand-in for the framework that the Training component runs on: base exception and error codes.
using System;
using System.Runtime.Serialization;

namespace BrariVan.Framework.ErrorHandling
{
    /// <summary>
    /// An error code, named for what went wrong.
    /// </summary>
    [Serializable]
    public class ErrorCode
    {
        /// <summary>
        /// A component instance could not be built.
        /// </summary>
        public static readonly ErrorCode ComponentInitializationError = new ErrorCode("ComponentInitializationError");

        /// <summary>
        /// The credentials may not run the operation.
        /// </summary>
        public static readonly ErrorCode AccessDenied = new ErrorCode("AccessDenied");

        /// <summary>
        /// Initializes a new error code with its name.
        /// </summary>
        protected ErrorCode(String name)
        {
            _name = name;
        }

        /// <summary>
        /// Returns the code's name.
        /// </summary>
        public override String ToString()
        {
            return _name;
        }

        private readonly String _name;
    }

    /// <summary>
    /// Base of the framework's and the components' exceptions; it keeps its error code.
    /// </summary>
    [Serializable]
    public class BaseException : Exception
    {
        /// <summary>
        /// Initializes a new instance with no code.
        /// </summary>
        public BaseException() : base() { }

        /// <summary>
        /// Initializes a new instance with a code and the parameters that describe the error.
        /// </summary>
        public BaseException(ErrorCode code, params Object[] parameters) : base(Describe(code, parameters))
        {
            ErrorCode = code;
        }

        /// <summary>
        /// Initializes a new instance that wraps an exception, with a code and parameters.
        /// </summary>
        public BaseException(Exception wrappedException, ErrorCode code, params Object[] parameters)
            : base(Describe(code, parameters), wrappedException)
        {
            ErrorCode = code;
        }

        /// <summary>
        /// Initializes a new instance that wraps an exception.
        /// </summary>
        public BaseException(Exception wrappedException) : base(wrappedException.Message, wrappedException) { }

        /// <summary>
        /// Initializes a new instance from serialized data.
        /// </summary>
        protected BaseException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// The error code, null where none was given.
        /// </summary>
        public readonly ErrorCode ErrorCode;

        private static String Describe(ErrorCode code, Object[] parameters)
        {
            return code + ": " + String.Join(", ", parameters);
        }
    }
}
