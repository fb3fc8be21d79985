using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when no default solver is available for an operation that requires the solver, such as when a solver name is not specified with OptiMaxModel constructor.
	/// </summary>

	public class NoDefaultSolverException : ApplicationException
	{
		/// <summary>
		/// NoDefaultSolverException constructor for OptiMaxModel.
		/// </summary>

		public NoDefaultSolverException() : this( null) {
		} // NoDefaultSolver()

		/// <summary>
		/// NoDefaultSolverException constructor for OptiMaxModel when an exception is thrown by a .NET method.
		/// </summary>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>

		public NoDefaultSolverException( Exception innerException) : 
			base("No default solver has yet been initialized for MPL OptiMax.", innerException) {}
	
	}
}
