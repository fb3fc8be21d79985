using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when the name of a solver in the request of the solver collection to the MPL Solvers[] collection is not a valid solver name.
	/// </summary>
	
	public class CannotAddSolverException : ApplicationException
	{
		/// <summary>
		/// CannotAddSolver constructor.
		/// </summary>
		/// <param name="solverName">
		/// solverName is a String recording the name of the solver when no default solver is available, for example when a solver name is not specified with the SOLVERS argument of the OptiMaxModel constructor.
		/// </param>

		public CannotAddSolverException( string solverName) : this( solverName, null) {
		} // CannotAddSolver()

		/// <summary>
		/// CannotAddSolverException constructor for when an exception is thrown by a .NET method.
		/// </summary>
		/// <param name="solverName">
		/// solverName is a String recording the name of the solver when no default solver is available, for example when a solver name is not specified with the SOLVERS argument of the OptiMaxModel constructor.
		/// </param>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>
	
		public CannotAddSolverException( string solverName, Exception innerException) :
			base( String.Format( "The solver '{0}' was not recognized and could not be added to the Solvers[] collection.", solverName), innerException) {
		}


	}
}
