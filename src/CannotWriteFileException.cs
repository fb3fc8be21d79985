using System;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Exception thrown when an attempt to access a file, typically done to perform option import or export, fails with a Win32 exception thrown by the .NET Framework typically indicating incorrect permissions on the folder the file is located in.
	/// </summary>

	public class CannotWriteFileException : ApplicationException
	{


		/// <summary>
		/// CannotWriteFileException constructor.
		/// </summary>
		/// <param name="fileType">
		/// fileType is a String indicating the file type used to export an option file.
		/// </param>
		/// <param name="filename">
		/// filename is a String recording the name of the file where writing options failed.
		/// </param>

		public CannotWriteFileException( string fileType, string filename) : this( fileType, filename, null)
		{
		} // CannotWriteFileException()

		/// <summary>
		/// CannotWriteFileException constructor for when an exception is thrown by a .NET method.
		/// </summary>
		/// <param name="fileType">
		///fileType is a String indicating the file type used to export an option file.
		///</param>
		/// <param name="filename">
		/// filename is a String recording the name of the file where writing options failed.
		/// </param>
		/// <param name="innerException">
		/// innerException is a String value passed to the exception handler when an exception is thrown by a .NET method and caught by a catchall '....' exception handler.
		/// </param>

		public CannotWriteFileException( string fileType, string filename, Exception innerException) : 
					base( String.Format( "Could not write {0} file '{1}'.", fileType, filename), innerException) {
		}
	
	}
}
