using System;
using System.Text;


namespace Zalrivio.OptiMax {
	/// <summary>
	/// Error encapsultes the MPL solver error handling Mpllib API DLL functions.
	/// </summary>

	public class Error {

		private Model		_model; 
		private IntPtr		_hModel;


		/// <summary>
		/// Error constructor
		/// </summary>
		/// <param name="Model model">
		/// model is the Model class instance the Error class refers to.
		/// </param>


		public Error( Model model) {
			_model = model;
			_hModel = model.hModel;
		}

		/// <summary>
		/// Filename gets the MPLerrorFileName string value that contains the filename where the error is reported.
		/// </summary>

		public String Filename	{
			get { return Mpllib.ModelGetErrorFilename( _hModel); }
		}

		/// <summary>
		/// Header gets the MPLerrorHeader string value that has been recently specified.
		/// </summary>

		public String Header	{
			get { return Mpllib.ModelGetErrorHeader( _hModel); }
		}

		/// <summary>
		/// LineNr gets the MPLerrorLineNr int value of the file line containing the error.
		/// </summary>

		public int LineNr  {
			get { int i = Mpllib.ModelGetErrorLineNr(_hModel); return i; }
		}

		/// <summary>
		/// LineStr gets the MPLerrorLineStr string value of the file line containing the error.
		/// </summary>

		public String LineStr	{
			get { return Mpllib.ModelGetErrorLineStr( _hModel);	}
		}

		/// <summary>
		/// Message reads the MPLerrorMessage string containing the ErOptiMax.NET model error description recently specified by an ErOptiMax.NET method.
		/// </summary>

		public String Message	{
			get { return Mpllib.ModelGetErrorMessage( _hModel);	}
		}

		/// <summary>
		/// Number reads the MPLerrorNumber int value of the ErOptiMax.NET model error number.
		/// </summary>

		public int Number {
			get { int i = Mpllib.ModelGetErrorNumber( _hModel); return i;}
		}

		/// <summary>
		/// Pathname reads the MPLerrorPathname string value for the full path to the file where the error is documented.
		/// </summary>

		public String Pathname {
			get { return Mpllib.ModelGetErrorPathname( _hModel); }

		}

		/// <summary>
		/// TokenColumn reads the MPLerrorTokenColumn int value of the error column to reference on a diagnostic message.
		/// </summary>

		public int TokenColumn {
			get { int i = Mpllib.ModelGetErrorTokenColumn(_hModel); return i; }

		}

		/// <summary>
		/// TokenStr reads the MPLerrorTokenStr string value to identify with the Column on a diagnostic message.
		/// </summary>

		public String TokenStr {
			get { return Mpllib.ModelGetErrorTokenStr( _hModel); }
		}

		/// <summary>
		/// ToString reads the Error state information where a solver error has occurred and formats an error diagnostic report.
		/// </summary>
		/// <returns>
		/// String of Error diagnostic information for the solver error.
		/// </returns>

		public override String ToString() {

		  // An empty Message means no error is reported, so no other field is read.
		  if (Message.Length == 0) return "No Error";

		  System.Text.StringBuilder sb = new System.Text.StringBuilder();

		  // Every property reads the current value from Mpllib on each access, so the report
		  // reflects the model state at the time ToString is called.
		  if (Header.Length > 0) sb.Append( "**** " + Header + "\r\n\r\n");
		  if (Number> 0)	 sb.Append( Number.ToString() + ". ");
		  sb.Append(Message + "\r\n");
		  if (Pathname.Length> 0) sb.Append( "\nFile: " + Pathname+ "\r\n" );
		  // Position details are written only when the source line text is present; a LineNr or
		  // TokenColumn without it is left out.
		  if (LineStr.Length> 0) {
		    sb.Append("Line:");
		    if (LineNr > 0) {
		      sb.Append("  (line=" + LineNr.ToString());
		      if (TokenColumn > 0) sb.Append(", col=" + TokenColumn.ToString());
		      sb.Append(")");
		    }
		    sb.Append("\r\n\r\n");
		    sb.Append(LineStr + "\r\n");
		    // PadLeft on an empty string yields TokenColumn spaces, so for TokenColumn 5 the caret
		    // follows five spaces, under the sixth character of LineStr.
		    if (TokenColumn > 0) sb.Append( "".PadLeft( TokenColumn) + "^\r\n");
		  }
		  return sb.ToString();
		}

	} // class Error
} // namespace
