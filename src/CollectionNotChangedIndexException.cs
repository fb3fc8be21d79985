using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when a member of the Options[] MPL model component collection is not a member due to the name of the option not have changed.
	/// </summary>

	public class CollectionNotChangedIndexException :  ApplicationException
	{
		/// <summary>
		/// CollectionNotChangedIndexException constructor.
		/// </summary>
		/// <param name="indexName">
		/// indexName is a String value of an index passed to the exception handler due to an OptiMaxModel Method call, OPTIONS, PARAMETERS, or SETS collection request which was not a String representing a valid name for the MPL OptiMax model component collection.
		/// </param>
		/// <param name="collectName">
		///collectName is a String containing the type of MPL model component collection, either "Options", "Parameters", or "Sets" that the index applies to.
		/// </param>
		/// <param name="namePrefix">
		/// namePrefix is a singular string denoting a specific type of MPL OptiMax model component (e.g. asym_equ ) that is a member of a MPL model component collection, such as  OPTIONS (for option), PARAMETERS (for parameter), and SETS (for set) components. 
		/// </param>

		public CollectionNotChangedIndexException( string indexName, string collectName, string namePrefix) :
					this( indexName, collectName, namePrefix, null) {
		} // CollectionNotChangedIndexException()

		/// <summary>
		/// CollectionNotChangedIndexException constructor for when an exception is thrown by a .NET method.
		/// </summary>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>


		public CollectionNotChangedIndexException( string indexName, string collectName, string namePrefix,
									Exception innerException) : 
					base( String.Format( "The name '{0}' is a valid {1} name, but it has not changed and is therefore not a member of the {2}[] collection." +
										"\nQuick fix: Please enter a valid name for an option that has been changed." , indexName, namePrefix, collectName), innerException)
		{}


	}
}
