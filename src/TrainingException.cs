using System;
using System.Diagnostics;
using System.Runtime.Serialization;

using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Business.Training
{
    /// <summary>
    /// Generic exception for the Training component.
    /// </summary>
    /// <seealso cref="BaseException" />
    [DebuggerNonUserCode, Serializable]
    public class TrainingException : BaseException
    {
		/// <summary>
        /// Initializes a new instance of the TrainingException class.
		/// </summary>
        public TrainingException() : base() {}

        /// <summary>
        /// Initializes a new instance of the TrainingException class.
        /// </summary>
        /// <param name="code">Error code representing the error.</param>
        /// <param name="parameters">Parameters describing the error.</param>
        public TrainingException(ErrorCode code, params Object[] parameters) : base(code, parameters) {}

        /// <summary>
        /// Initializes a new instance of the TrainingException class.
        /// </summary>
        /// <param name="wrappedException">Exception being wrapped.</param>
        /// <param name="code">Error code representing the error.</param>
        /// <param name="parameters">Parameters describing the error.</param>
        public TrainingException(Exception wrappedException, ErrorCode code, params Object[] parameters) : base(wrappedException, code, parameters) { }

        /// <summary>
        /// Initializes a new instance of the TrainingException class.
        /// </summary>
        /// <param name="wrappedException">Exception being wrapped.</param>
        public TrainingException(Exception wrappedException) : base(wrappedException) { }

        /// <summary>
        /// Initializes a new instance of the TrainingException class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected TrainingException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    }
}
