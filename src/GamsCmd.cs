using System;
using System.Text;
using System.Diagnostics;
using System.IO;


namespace Zalrivio.OptiMax
{
	/// <summary>
	/// GamsCmd encapsultes the execution of GAMS via the MPL interface.
	/// </summary>

	public class GamsCmd
	{
		private	String		_modelFilename;
		private	String		_dataFilename;		
		private	String		_gamsPath = "D:\\LP\\Gams22.2\\gams.exe";

		public GamsCmd()
		{
		}

		public GamsCmd( String gamsPath) {
			_gamsPath = gamsPath;
		}

		/// <summary>
		/// RunGams
		/// </summary>
		/// <param name="args">
		/// args is the command line passed to GAMS.
		/// </param>
		/// <param name="logText">
		/// logText receives the console output of GAMS.
		/// </param>

		public void RunGams( String args, StringBuilder logText) {
			Process gams = new Process();
			gams.StartInfo.FileName = _gamsPath;
			gams.StartInfo.Arguments = args;
			gams.StartInfo.RedirectStandardOutput = true;
			gams.StartInfo.UseShellExecute = false;
			gams.Start();
			// Reads standard output until GAMS closes it, so this call blocks while GAMS runs.
			String logOut = gams.StandardOutput.ReadToEnd();
			gams.Close();

			logText.Append( logOut);
		}

		public void ReadModel( String modelFilename, StringBuilder logText) {
			_modelFilename = modelFilename;
		}

		public void ReadData( String dataFilename, StringBuilder logText) {
			_dataFilename = dataFilename;
		}

		public void RunModel( String solverName, StringBuilder logText) {
			// Uses the file name stored by ReadModel or by the last RunModel call.
			RunModel( _modelFilename, solverName, logText);
		}

		public void RunModel( String modelFilename, String solverName, StringBuilder logText) {
			_modelFilename = modelFilename;
			// Drops the directory as well as the extension, so "models\a.gms" gives "a.gdx".
			string gdxFilename = Path.GetFileNameWithoutExtension( modelFilename) + ".gdx";

			String args = QuoteArg( modelFilename) + " gdx=" + QuoteArg( gdxFilename) + " Lo=3";
			RunGams( args, logText);
		}

		private static String QuoteArg( String arg) {
			// A null argument becomes an empty quoted argument rather than being dropped.
			if (arg == null) return "\"\"";
			// Embedded quotes are escaped with a backslash so the value stays a single argument.
			return "\"" + arg.Replace( "\"", "\\\"") + "\"";
		}



	} // class GamsCmd
} // namespace
