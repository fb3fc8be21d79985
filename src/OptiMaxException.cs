namespace Zalrivio.OptiMax
{
    using System;


    /// <summary>
    /// Represents errors that occur in the OptiMaxNet library.
    /// OptiMaxException is used only for exceptions thrown from within OptiMaxNet.
    /// </summary>
    public class OptiMaxException : Exception
    {
        // Initializes a new instance of the OptiMaxException class.

        /// <summary>
        /// Constructor.
        /// </summary>
        public OptiMaxException()
            : base()
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OptiMaxException(string message)
            : base(message)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OptiMaxException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
