using System;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// The <b>AmplCmd</b> class enables you to execute AMPL commands.
    /// </summary>
    /// <remarks>
    /// An example is shown below.
    /// <code>
    /// Model model = new Model();
    /// AmplCmd ampl = new AmplCmd();
    /// StringBuilder logText = new StringBuilder();
    /// ampl.AmplCommand("display _VERSION;", logText);
    /// ampl.ReadModel(AmplExample.GetLondonAc3(), logText);
    /// ampl.ReadData(AmplExample.GetLondonAc3Data(1), logText);
    /// ampl.SolveModel("cplex", out msg, logText);
    /// model.ReadSolutionAmpl3();
    /// string name, valueKind, value, msgLines;
    /// int ret = ampl.AmplCommand("display TimeUsed;", out msgLines, logText);
    /// ret = ampl.AmplCommand("display MIP_0num_solutions,MIP_numnodes,TotalTimeUsed;", out msgLines, logText);
    /// </code>
    /// </remarks>
    public class AmplCmd
    {
        /// <summary>
        /// Constructor of class <b>AmplCmd</b>.
        /// </summary>
        public AmplCmd()
        {
            // Starts the external process in batch mode; every later command goes through the
            // handle that Start stores.
            _amplRun = new AmplRun();
            _amplRun.Start("ampl.exe");
            string kind, msg;
            long len;

            // Reads and discards the first output block, so the first AmplCommand call does not
            // pick up startup text as its own output.
            _amplRun.Output(out kind, out msg, out len);
        }

        //OptiMax:private
        private AmplRun _amplRun;

        /// <summary>
        /// Formats a result code, message kind and length into one indented log fragment.
        /// </summary>
        private string GetResKindLenStr(int result, string kind, long len)
        {
            return "    [res=" + result + ", kind=" + kind + ", len=" + len + "]";
        }

        /// <summary>
        /// Execute an AMPL command.
        /// </summary>
        /// <param name="cmd">AMPL command to execute.</param>
        /// <param name="kind">AMPL message kind.</param>
        /// <param name="msg">AMPL message.</param>
        /// <param name="len">Length of the AMPL message.</param>
        /// <param name="msgLines">String with the generated output of the command.</param>
        /// <param name="logText">Text to be written to the log file.</param>
        /// <returns>AMPL result code of the last output read.</returns>
        public int AmplCommand(string cmd, out string kind, out string msg, out long len, out string msgLines, StringBuilder logText)
        {
            kind = "";
            msg = "";
            len = 0;
            msgLines = "";
            // Appends a terminating semicolon when it is missing, so "solve" is sent as "solve;".
            // An empty cmd throws here, because index -1 is out of range.
            if (cmd[cmd.Length - 1] != ';') cmd += ";";
            int result = _amplRun.Command(cmd);
            logText.Append(cmd);
            // Command always returns 2, so this loop runs at least once and keeps reading until
            // Output returns a code below 2.
            while (result >= 2)
            {
                result = _amplRun.Output(out kind, out msg, out len);
                // Only the log copy gets Windows line endings; msgLines keeps the raw "\n" text.
                logText.Append("\r\n" + msg.Replace("\n", "\r\n"));
                // Collects every block the command produced, so msgLines holds the whole reply and
                // not only the last block.
                msgLines = msgLines + msg;
            };
            // This is the code of the last Output call, which is always below 2 once the loop
            // ends.
            return result;
        }

        ///<summary>Execute an AMPL command.</summary>
        //OptiMax:public
        public int AmplCommand(string cmd, out string msgLines, StringBuilder logText)
        {
            string kind, msg;
            long len;
            return AmplCommand(cmd, out kind, out msg, out len, out msgLines, logText);
        }

        //OptiMax:public
        public int AmplCommand(string cmd, StringBuilder logText)
        {
            string kind, msg;
            long len;
            string msgLines;
            return AmplCommand(cmd, out kind, out msg, out len, out msgLines, logText);
        }

        /// <summary>
        /// Read an AMPL model.
        /// </summary>
        /// <param name="modelFilename">Name of the model file.</param>
        /// <param name="logText">Text to be written to the log file.</param>
        public void ReadModel(string modelFilename, StringBuilder logText)
        {
            // The file name is sent in double quotes, so a name with spaces stays one name.
            AmplCommand("model \"" + modelFilename + "\"", logText);
        }

        /// <summary>
        /// Read an AMPL data.
        /// </summary>
        /// <param name="dataFilename">Name of the data file.</param>
        /// <param name="logText">Text to be written to the log file.</param>
        public void ReadData(string dataFilename, StringBuilder logText)
        {
            AmplCommand("data \"" + dataFilename + "\"", logText);
        }

        /// <summary>
        /// Solve the current AMPL model and data.
        /// </summary>
        /// <param name="solverName">Name of the AMPL solver to use.</param>
        /// <param name="msgLines">Output of the solve command.</param>
        /// <param name="logText">Text that is written to the log file.</param>
        public void SolveModel(string solverName, out string msgLines, StringBuilder logText)
        {
            // The solver name is lower-cased before it is set. msgLines from this call is
            // overwritten by the solve call below.
            AmplCommand("options solver " + solverName.ToLower(), out msgLines, logText);
            // The solver option has to be set first, because solve uses whichever solver is
            // currently set.
            AmplCommand("solve", out msgLines, logText);
        }
    }
}
