using System;


namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when an MpgVector cannot be constructed from the ARGS args[] array argument of the MpdVector().
	/// </summary>

	public class VectorNotValidPosException : ApplicationException
	{
		/// <summary>
		/// VectorNotValidPosException.
		/// </summary>
		/// <param name="argsStr">
		/// argsStr is a string literal that contains the vector position that was not valid as a subscript of a vector.
		/// </param>
		/// <param name="vectorType">
		/// vectorType is a string that identifies the MPL OptiMax component vector type (either "Parameter" or "Parameter") that the ARGS argument was not valid as a subscript for.
		/// </param>
		/// <param name="vectorName">
		/// vectorName is a string that contains the Parameter or Parameter vector name that the MpgVector constructor index argument was not a valid subscript for.
		/// </param>

		public VectorNotValidPosException( string argsStr, string vectorType, string vectorName) :
			this( argsStr, vectorType, vectorName, null)
		{
		} // VectorNotValidPosException()

		/// <summary>
		/// VectorNotValidPosException constructor for when an exception is thrown by a .NET method.
		/// </summary>
		/// <param name="argsStr">
		/// argsStr is a string literal that contains the vector position that was not valid as a subscript of a vector.
		/// </param>
		/// <param name="vectorType">
		/// vectorType is a string that identifies the MPL OptiMax component vector type (either "Parameter" or "Parameter") that the ARGS argument was not valid as a subscript for.
		/// </param>
		/// <param name="vectorName">
		/// vectorName is a string that contains the Parameter or Parameter vector name that the MpgVector constructor index argument was not a valid subscript for.
		/// </param>
		/// <param name="innerException">
		/// innerException is an Exception value that contains an exception returned by a .NET method.
		/// </param>

		public VectorNotValidPosException( string argsStr, string vectorType, string vectorName,
											Exception innerException) : 
			base( String.Format( "The subscript entries '{0}' for the {1} vector '{2}' do not specify a valid vector position.",
								 argsStr, vectorType, vectorName), innerException) {
		} // VectorNotValidPosException()
	}
}
