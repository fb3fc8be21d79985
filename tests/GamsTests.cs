/*
 * Checks GAMS support. A .gms file is written to the temp folder, read into a Model added with
 * LanguageType.GAMS and solved. After that, the sets declared in the file appear both as IndexSets
 * and as Symbols, and the completion status and symbol count appear in logText. GamsCmd is also
 * run on its own, writing a summary to a StringBuilder and a .gdx file, named after the model,
 * that is read from the current directory.
 */
using System.Text;
using Xunit;
using Zalrivio.OptiMax;

namespace Zalrivio.OptiMax.Tests
{
    public class GamsTests
    {
        /// <summary>
        /// Overwrites any earlier file of the same name in the temp folder and returns its full
        /// path, so each test reads exactly the text it wrote.
        /// </summary>
        static string WriteGms(string name, string text)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void SolvedGamsModelLoadsItsSets()
        {
            var optimax = new OptiMax();
            Model model = optimax.Models.Add("transport", LanguageType.GAMS);
            // Both the plural "Sets" block and the single "Set" statement count. The word markets
            // after j is not taken as an element, as the three-element check below shows.
            string file = WriteGms("transport.gms",
                "Sets\n  i \"plants\" / seattle, san-diego /;\nSet j markets / new-york, chicago, topeka /;\n");
            Assert.Equal(ResultType.Success, model.ReadModel(file));
            Assert.Equal(ResultType.Success, model.Solve(optimax.Solvers.Add("GLPK")));

            Assert.Contains("Normal completion", model.logText);
            Assert.Contains("symbols=2", model.logText);
            Assert.Equal(2, model.IndexSets.Count);
            IndexSet markets = model.IndexSets["j"];
            Assert.Equal(3, markets.Count);
            Assert.Equal(new[] { "new-york", "chicago", "topeka" },
                markets.Elements.Cast<IndexElement>().Select(e => e.Name).ToArray());
            Assert.Equal(2, model.Symbols.Count);
            Assert.Equal(3, model.Symbols["j"].Count);
            // Symbols is indexed from 1, like the other collections in these tests.
            Assert.Equal(SymbolType.IndexSet, model.Symbols[1].Type);
        }

        [Fact]
        public void ModelFileWithoutSetsLoadsNothing()
        {
            var optimax = new OptiMax();
            Model model = optimax.Models.Add("nosets", LanguageType.GAMS);
            model.ReadModel(WriteGms("nosets.gms", "Scalar a / 1 /;\n"));
            model.Solve(optimax.Solvers.Add("GLPK"));
            Assert.Contains("symbols=0", model.logText);
            Assert.Equal(0, model.IndexSets.Count);
        }

        [Fact]
        public void GamsCmdRunsTheProgramAndReportsAMissingFile()
        {
            var log = new StringBuilder();
            // RunModel takes the model path and a solver name, and reports into the given log.
            new GamsCmd().RunModel(WriteGms("direct.gms", "Set k / a /;"), "GLPK", log);
            Assert.Contains("Sets found: 1", log.ToString());
            Assert.Contains("k", File.ReadAllText("direct.gdx"));

            var missing = new StringBuilder();
            // RunGams takes raw argument text, so the file name carries its own quotes; the error
            // message names the file without them.
            new GamsCmd().RunGams("\"no-such-model.gms\"", missing);
            Assert.Contains("Could not open input file no-such-model.gms", missing.ToString());

            var optimax = new OptiMax();
            Model model = optimax.Models.Add("missing", LanguageType.GAMS);
            model.ReadModel("no-result-model.gms");
            // Neither reading nor solving throws for this missing GAMS file; the problem surfaces
            // only as the FileNotFound result of Solve.
            Assert.Equal(ResultType.FileNotFound, model.Solve(optimax.Solvers.Add("GLPK")));
        }
    }
}
