/*
 * Checks AMPL support in two ways. The first goes through a Model added with LanguageType.AMPL,
 * asserting the results of ReadModel and ReadData and the text in logText. The second drives
 * AmplCmd directly, which appends its messages to a StringBuilder supplied by the caller. A
 * missing model or data file does not fail either call.
 */
using System.Text;
using Xunit;
using Zalrivio.OptiMax;

namespace Zalrivio.OptiMax.Tests
{
    public class AmplTests
    {
        [Fact]
        public void AmplModelReadsModelAndDataIntoItsLog()
        {
            string file = Path.Combine(Path.GetTempPath(), "diet model.mod");
            File.WriteAllLines(file, new[] { "var x >= 0;", "maximize z: x;" });
            Model model = new OptiMax().Models.Add("diet", LanguageType.AMPL);
            Assert.Equal(ResultType.Success, model.ReadModel(file));
            // This data file does not exist, yet the result is still Success; the failure shows
            // only as the "Can't open" text asserted below.
            Assert.Equal(ResultType.Success, model.ReadData(Path.Combine(Path.GetTempPath(), "no-such.dat")));
            Assert.Contains("model \"" + file + "\";", model.logText);
            Assert.Contains(file + ": 2 lines read", model.logText);
            Assert.Contains("Can't open", model.logText);
        }

        [Fact]
        public void AmplCmdCommandsAndSolve()
        {
            var amplCmd = new AmplCmd();
            var log = new StringBuilder();
            string lines;
            // The out overload hands back the reply, which repeats the command with a closing
            // semicolon added, while the call itself still returns 0.
            Assert.Equal(0, amplCmd.AmplCommand("display x", out lines, log));
            Assert.Equal("syntax error: not understood: display x;\n", lines);
            Assert.Equal(0, amplCmd.AmplCommand("option solver cplex;", log));
            amplCmd.ReadModel(Path.Combine(Path.GetTempPath(), "none.mod"), log);
            amplCmd.ReadData(Path.Combine(Path.GetTempPath(), "none.dat"), log);
            amplCmd.SolveModel("GLPK", out lines, log);
            Assert.Contains("no solver glpk", lines);
            Assert.Contains("Can't open", log.ToString());
        }
    }
}
