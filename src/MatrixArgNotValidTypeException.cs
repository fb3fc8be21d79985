using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when an attempt is made using an argument with an invalid data type.
	/// </summary>

	public class MatrixArgNotValidTypeException : ApplicationException
	{
		/// <summary>
		/// MatrixArgNotValidTypeException constructor.
		/// </summary>
		/// <param name="argPos">
		/// argPos is a string containing the ordinal number of the argument in the MpdMatrix constructor argument matrix that is not of the correct type.
		/// </param>
		/// <param name="argValue">
		/// argValue is a string literal that contains the argument value that is of an invalid type.
		/// </param>
		/// <param name="argType">
		/// argType is the .NET data type name of the argument that is invalid..
		/// </param>
		/// <param name="argName">
		/// argName is a string that contains the matrix argument name that is invalid (e.g. INDEX1, INDEX2, or OBJECT).
		/// </param>
		/// <param name="argObject">
		/// argObject is a string containing the object argument type that is unrecognized by the MpdMatrix object (e.g. "Indexn" > "4").
		/// </param>

		public MatrixArgNotValidTypeException( string argPos, string argValue, string argType, string argName, string argObject) :
			this( argPos, argValue, argType, argName, argObject, null)
		{
		} // MatrixArgNotValidTypeException()


		/// <summary>
		/// MatrixArgNotValidTypeException constructor for when an exception is thrown by a .NET method.
		/// </summary>
		/// <param name="argPos">
		/// argPos is a string containing the ordinal number of the argument in the MpdMatrix constructor argument matrix that is not of the correct type.
		/// </param>
		/// <param name="argValue">
		/// argValue is a string literal that contains the argument value that is of an invalid type.
		/// </param>
		/// <param name="argType">
		/// argType is the .NET data type name of the argument that is invalid..
		/// </param>
		/// <param name="argName">
		/// argName is a string that contains the matrix argument name that is invalid (e.g. INDEX1, INDEX2, or OBJECT).
		/// </param>
		/// <param name="argObject">
		/// argObject is a string containing the object argument type that is unrecognized by the MpdMatrix object (e.g. "Indexn" > "4").
		/// </param>
		/// <param name="innerException">
		/// innerException is an Exception value passed to the exception handler when a .NET method returns with an exception.
		/// </param>

		public MatrixArgNotValidTypeException( string argPos, string argValue, string argType, string argName, string argObject,
													Exception innerException) :
				base( String.Format( "The {0} argument '{1}' of type '{2}' is not a valid type." +
										"\nQuick fix: Please enter a valid {3} argument that is either an integer/string value or a {4} object.", argPos, argValue, argType,
											argName, argObject), innerException) {
		} // MatrixArgNotValidTypeException()
		


	}
}
