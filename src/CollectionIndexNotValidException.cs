using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when an invalid type of index is supplied for a MPL model component collection.
	/// </summary>

	public class CollectionIndexNotValidException : ApplicationException
	{

		/// <summary>
		/// CollectionIndexNotValidException constructor for a MPL OptiMax model component collection.
		/// </summary>
		/// <param name="indexValue">
		/// indexValue is an int value passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection, including a index outside the range of valid index values for this collection.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>

		public CollectionIndexNotValidException( int indexValue, string collectName) :
					base( String.Format( "The option index '{0}' is not valid for the {1}[] collection.", indexValue, collectName)) {
		}

		/// <summary>
		/// CollectionIndexNotValidException constructor which traps thrown when an index for an MPL model component collection request was due to an exception by a .NET method.
		/// </summary>
		/// <param name="indexValue">
		/// indexValue is an int value of an index passed to the exception handler due to an OptiMaxModel Method call, PARAMETERS, SETS, or OPTIONS collection,  including an index outside the range of valid index values for this collection.  Causes a 'CollectionIndexNotValidException'.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>

		public CollectionIndexNotValidException( int indexValue, string collectName, Exception innerException) : 
					base( String.Format( "The option index '{0}' is not valid for the {1}[] collection.", indexValue, collectName), innerException) {
		} // CollectionIndexNotValidException()

		/// <summary>
		/// CollectionIndexNotValidException for an MPL model component collection when the index is not an int value.
		/// </summary>
		/// <param name="indexValue">
		/// indexValue is a String passed to the exception handler that represents an index that was not an integer value due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="parenStr">
		/// parenStr is a String describing the type of parentheses the index was located in ( '<', '(', '[' '{' ) when an error occurred when the argument was converted to int into a single double parentheses... for a MPL model component collection request.
		/// </param>

		public CollectionIndexNotValidException( int indexValue, string collectName, string parenStr) :
						this( indexValue, collectName, parenStr, null) {
		} // CollectionIndexNotValidException()

		/// <summary>
		/// CollectionIndexNotValidException constructor used when an index for an MPL model component collection request was an int value due to a call from an OptiMaxModel Method to an MPL model component collection..
		/// </summary>
		/// <param name="indexValue">
		/// indexValue is an int value of an index passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="parenStr">
		/// parenStr is a String describing the type of parentheses the index was located in ( '<', '(', '[' '{' ) when an error occurred when the argument was converted to int into a single double parentheses... for a MPL model component collection collection request.
		/// </param>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>


		public CollectionIndexNotValidException( int indexValue, string collectName, string parenStr, Exception innerException) :
						base( String.Format( "The index value '{0}' ({1}) is not valid for the {2}[] collection.", indexValue, parenStr, collectName),
								innerException) {
		} // CollectionIndexNotValidException()

		/// <summary>
		/// CollectionIndexNotValidException constructor for an MPL model component collection when the index is not a valid name index.
		/// </summary>
		/// <param name="indexName">
		/// indexName is a String passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request value which was not a String representing a valid MPL OptiMax model component name index for this collection.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="parenStr">
		/// parenStr is a String describing the type of parentheses the index was located in ( '<', '(', '[' '{' ) when an error occurred when the argument was converted to int into a single double parentheses... for a MPL model component collection request.
		/// </param>

		public CollectionIndexNotValidException( string indexName, string collectName, string parenStr) :
						this( indexName, collectName, parenStr, null) {
		} // CollectionIndexNotValidException()

		/// <summary>
		/// CollectionIndexNotValidException constructor used when an index for an MPL model component collection request contained a name index that was not a valid name for the option name prefix.
		/// </summary>
		/// <param name="indexName">
		/// indexName is a String value of an index passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request which was not a String representing a valid MPL model component name index for this collection.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="parenStr">
		/// parenStr is a String describing the type of parentheses the index was located in ( '<', '(', '[' '{' ) when an error occurred when the argument was converted to int into a single double parentheses... for a MPL model component collection request.
		/// </param>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>

		public CollectionIndexNotValidException( string indexName, string collectName, string parenStr, Exception innerException) :
					base( String.Format( "The index name '{0}' ({1}) is not valid for the {2}[] collection.", indexName, parenStr, collectName),
								innerException) {
		} // CollectionIndexNotValidException()
		


	}
}
