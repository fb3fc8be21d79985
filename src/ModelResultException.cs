using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when a call to an OptiMaxModel Methods returns with an error the OptiMaxModel Method was not expecting.
	/// </summary>

	public class ModelResultException : ApplicationException
	{
		/// <summary>
		/// ModelResultException constructor for when an OptiMaxModel Method call returns with an error identified in the errorStr String.
		/// </summary>
		///	<param name="methodStr">
		/// methodStr is a String containing the name of the OptiMaxModel Method since the exception handler should be surrounding calls to OptiMaxModel methods.
		/// </param>
		/// <param name="resultStr">
		/// resultStr is a String containing the error message returned by a call to MPL OptiMaxModel methods.
		/// </param>
		/// <param name="resultCode">
		/// resultCode is an int value containing the error number associated with the resultStr that the current OptiMaxModel Method was not expecting to return.
		/// </param>
		/// <param name="errorStr">
		/// errorStr is a String containing the MPL OptiMax error message that was returned by the OptiMaxModel Method.
		/// </param>

		public ModelResultException( string methodStr, string resultStr, int resultCode, string errorStr) :
					this( methodStr, resultStr, resultCode, errorStr, null) {
		} // ModelResultException()

		/// <summary>
		/// ModelResultException constructor for when an OptiMaxModel Method call returns with an error identified in the errorStr String and a return code in resultStr that was not the expected return code.
		/// </summary>
		/// <param name="methodStr">
		/// methodStr is a String containing the name of the OptiMaxModel Method that a exception was thrown by.
		/// </param>
		/// <param name="resultStr">
		/// resultStr is a String containing the name of the MPL OptiMax return code that the OptiMaxModel Method was not expecting.
		/// </param>
		/// <param name="resultCode">
		/// resultCode is an int identifying the number of the return code that identifies the reason a .NET exception was thrown in an OptiMaxModel Method.
		/// </param>
		/// <param name="errorStr">
		/// errorStr is a String containing the MPL OptiMax error message that was returned by the OptiMaxModel Method.
		/// </param>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>

		public ModelResultException( string methodStr, string resultStr, int resultCode, string errorStr,
											Exception innerException) :
						base( String.Format( "The {0} method returned result='{1}' ({2})\nwith the following error message:\n\n{3}",
								methodStr, resultStr, resultCode, errorStr), innerException)
		{ }

		

	
	
	}
}
