using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when an index, specified by name or by an integer position index, is not a valid name or numerically within the range of a MPL model component collection.
	/// </summary>

	public class CollectionValidRangeIndexException : ApplicationException
	{
		/// <summary>
		/// CollectionValidRangeIndexException constructor.
		/// </summary>
		/// <param name="indexValue">
		/// indexValue is an int value passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request of an int value outside the valid range for an option index value.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="loValue">
		/// loValue is the lowest valid MPL model component collection index value that the index value can have.
		/// </param>
		/// <param name="hiValue">
		/// hiValue is the highest valid MPL model component collection index value that the index value can have.
		/// </param>

		public CollectionValidRangeIndexException( int indexValue, string collectName, int loValue, int hiValue) :
							this( indexValue, collectName, loValue, hiValue, null)
		{
		} // CollectionValidRangeIndexException()

		/// <summary>
		/// CollectionValidRangeIndexException constructor used when an index for an MPL OptiMax model component collection request was outside the valid range of a numeric index value for the collection.
		/// </summary>
		/// <param name="indexValue">
		/// indexValue is an int value of an index passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request of an int value outside the valid range for an option index value.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL OptiMax model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="loValue">
		/// loValue is the lowest valid MPL model component collection index value that the index value can have.
		/// </param>
		/// <param name="hiValue">
		/// hiValue is the highest valid MPL model component collection index value that the index value can have.
		/// </param>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>


		public CollectionValidRangeIndexException( int indexValue, string collectName, int loValue, int hiValue, Exception innerException) : 
				base( String.Format( "The index value '{0}' is outside the valid range '{1}..{2}' for the {3}[] collection." +
									"\nQuick fix: Please enter a value that is within the permitted range.", indexValue, loValue, hiValue, collectName),
					innerException) {
		} // CollectionValidRangeIndexException()
	}
}
