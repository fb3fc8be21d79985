using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when an index is outside the valid range for an MPL model component collection.
	/// </summary>

	public class CollectionValidNameIndexException : ApplicationException
	{
		/// <summary>
		/// CollectionValidNameIndexException constructor.
		/// </summary>
		/// <param name="indexName">
		/// indexName is a String value passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request which was not a member of the collection by name.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="namePrefix">
		/// namePrefix is a singular string denoting a specific type of MPL OptiMax model component (e.g. asym_equ ) that is a member of a MPL model component collection, such as  OPTIONS (for option), PARAMETERS (for parameter), and SETS (for set) components. 
		/// </param>

		public CollectionValidNameIndexException( string indexName, string collectName, string namePrefix) :
					this( indexName, collectName, namePrefix, null) {
		} // CollectionValidNameIndexException()

		/// <summary>
		/// CollectionValidNameIndexException, constructor used when an index is a valid type but not a valid name for an MPL OptiMax model component collection, including traps thrown when an index for an MPL model component collection request was due to an exception by a .NET method.
		/// </summary>
		/// <param name="indexName">
		/// indexName is a String value of an index passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request which was not a String representing a valid name for the MPL OptiMax model component collection.
		/// </param>
		/// <param name="collectName">
		/// collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="namePrefix">
		/// namePrefix is a singular string denoting a specific type of MPL OptiMax model component (e.g. asym_equ ) that is a member of a MPL model component collection, such as  OPTIONS (for option), PARAMETERS (for parameter), and SETS (for set) components. 
		/// </param>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>

		public CollectionValidNameIndexException( string indexName, string collectName, string namePrefix,
									Exception innerException) : 
						base( String.Format( "The name '{0}' is not recognized as a valid {1} name index for the {2}[] collection." +
										"\nQuick fix: Please enter a valid name that is a member of the collection.", indexName, namePrefix, collectName),
										innerException) {
		} // CollectionValidNameIndexException()
	
	
	
	}
}
