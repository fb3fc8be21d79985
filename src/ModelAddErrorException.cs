using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when a call to an MPL model component collection returns with an error identified by an ErOptiMax.NET method.
	/// </summary>
	
	public class ModelAddErrorException : ApplicationException
	{
		/// <summary>
		/// ModelAddErrorException constructor for when an OptiMaxModel Method call returns with an error identified in the errorStr String.
		/// </summary>
		/// <param name="methodStr">
		/// methodStr is a String containing the name of the OptiMaxModel Method.
		/// </param>
		/// <param name="errorStr">
		/// errorStr is a String containing the MPL OptiMax error message that was returned by the OptiMaxModel Method.
		/// </param>

		public ModelAddErrorException( string methodStr, string errorStr) : this( methodStr, errorStr, null) {
		} // ModelAddErrorException()

		/// <summary>
		/// ModelAddErrorException constructor for when an exception is thrown by a .NET method.
		/// </summary>
		/// <param name="methodStr">
		/// methodStr is a String containing the name of the OptiMaxModel Method.
		/// </param>
		/// <param name="errorStr">
		/// errorStr is a String containing the MPL OptiMax error message that was returned by the OptiMaxModel Method.
		/// </param>
		/// <param name="innerException">
		/// innerException is an Exception value passed to the exception handler when a .NET method returns with an exception.
		/// </param>

		public ModelAddErrorException( string methodStr, string errorStr, Exception innerException) :
					base( String.Format( "The {0} method returned with the following error message:\n\n{1}", methodStr, errorStr), innerException) {
		} // ModelAddErrorException()

		/// <summary>
		/// ModelAddErrorException constructor for when an OptiMaxModel Method call returns with both an error identified in the errorStr String and a return code in resultStr.
		/// </summary>
		/// <param name="methodStr">
		/// methodStr is a String containing the name of the OptiMaxModel Method.
		/// </param>
		/// <param name="errorStr">
		/// errorStr is a String containing the MPL OptiMax error message that was returned by the OptiMaxModel Method.
		/// </param>
		/// <param name="resultStr">
		/// resultStr is a String containing the name of the MPL OptiMax return code that the OptiMaxModel Method was expected to return. It identifies the reason an exception was thrown.
		/// </param>
		/// <param name="resultCode">
		/// resultCode is an int identifying the number of the return code that identifies the reason that an exception was thrown by the OptiMaxModel Method.
		/// </param>

		public ModelAddErrorException( string methodStr, string errorStr, string resultStr, int resultCode) :
				this( methodStr, errorStr, resultStr, resultCode, null) {	} // ModelAddErrorException()

		/// <summary>
		/// ModelAddErrorException constructor for when an OptiMaxModel Method call returns with both an error identified in the errorStr String and a return code in resultStr.
		/// </summary>
		/// <param name="methodStr">
		/// methodStr is a String containing the name of the OptiMaxModel Method  that an exception was thrown by.
		/// </param>
		/// <param name="errorStr">
		/// errorStr is a String containing the MPL OptiMax error message that was returned by the OptiMaxModel Method.
		/// </param>
		/// <param name="resultStr">
		/// resultStr is a String containing the name of the MPL OptiMax return code that the OptiMaxModel Method was expected to return. It identifies the reason an exception was thrown.
		/// </param>
		/// <param name="resultCode">
		/// resultCode is an int identifying the number of the return code that identifies the reason that an exception was thrown by the OptiMaxModel Method.
		/// </param>
		/// <param name="innerException">
		/// innerException is an Exception value passed to the exception handler when a .NET method returns with an exception.
		/// </param>


		public ModelAddErrorException( string methodStr, string errorStr, string resultStr, int resultCode, Exception innerException) :
					base( String.Format( "The {0} method returned result = '{1}' ({2}) with the following error message:\n\n{3}", methodStr, resultStr, resultCode, errorStr), innerException) {
		} // ModelAddErrorException()


	
	}
}
