/*
 * Covers the library object and its collections. These are the version and folder properties, the
 * model options with their Changed view and MplOptions wrapper, init and project files, solver
 * lookup and solver options, models and languages. Every collection is indexed from 1 and by name.
 * Locate returns 0 for a name it cannot find. Bad lookups throw the Collection exception types,
 * except through MplOptions, which throws IndexOutOfRangeException. Several tests change shared
 * option values and restore them in finally blocks.
 */
using System.Collections;
using Xunit;
using Zalrivio.OptiMax;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zalrivio.OptiMax.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void StartReportsVersionPlatformAndFolders()
        {
            var optimax = new OptiMax();
            Assert.Contains("stand-in", optimax.VersionStr);
            Assert.Contains("GLPK", optimax.FullVersionStr);
            Assert.True(optimax.VersionNumber > 0);
            Assert.Contains("Linux", optimax.PlatformStr);
            // HomeDirectory is the application base folder with any trailing '/' removed;
            // BinDirectory matches it and ModelDirectory is the process's current directory.
            Assert.Equal(AppContext.BaseDirectory.TrimEnd('/'), optimax.HomeDirectory);
            Assert.Equal(optimax.HomeDirectory, optimax.BinDirectory);
            Assert.Equal(Directory.GetCurrentDirectory(), optimax.ModelDirectory);
            string text = optimax.ToString();
            Assert.Contains(optimax.FullVersionStr, text);
            Assert.Contains(optimax.PlatformStr, text);
        }

        [Fact]
        public void ModelOptionsListLookupChangeAndReset()
        {
            var optimax = new OptiMax();
            ModelOptions options = optimax.Options;
            Assert.True(options.Count >= 4);
            // Locate returns a position starting at 1, so 0 means the name is unknown.
            Assert.Equal(0, options.Locate("NoSuchOption"));
            int nr = options.Locate("MaxErrors");
            Assert.True(nr > 0);
            ModelOption option = options[nr];
            Assert.Equal("MaxErrors", option.Name);
            Assert.Equal(OptionType.Int, option.Type);
            Assert.Equal(option.DefaultValue, option.Value);
            Assert.True(option.MinValue <= option.DefaultValue && option.DefaultValue <= option.MaxValue);
            Assert.Equal(0, options.Changed.Count);

            // Name lookup ignores case, and the handle fetched earlier through options[nr] sees
            // this change, so both refer to the same option.
            options["maxerrors"].ValueStr = "25";
            Assert.Equal("25", option.ValueStr);
            Assert.True(option.Changed);
            Assert.Equal(1, options.Changed.Count);
            // Changed lists only options that differ from their default, in its own numbering from
            // 1, and can also be looked up by name.
            Assert.Equal("MaxErrors", options.Changed[1].Name);
            Assert.Equal("MaxErrors = 25", options.Changed["MaxErrors"].ToString());

            ModelOption str = options["LogFilename"];
            Assert.Equal(OptionType.String, str.Type);
            str.ValueStr = "other.log";
            Assert.Equal("other.log", str.ValueStr);
            Assert.Equal(2, options.Changed.Count);

            // SetToDefault returns true and takes the option out of Changed; once Changed is
            // empty, its ToString gives the fixed "No MPL Changed Options defined" text.
            Assert.True(option.SetToDefault());
            Assert.True(str.SetToDefault());
            Assert.Equal(str.DefaultValueStr, str.ValueStr);
            Assert.Equal(0, options.Changed.Count);
            Assert.Equal("No MPL Changed Options defined", options.Changed.ToString());
        }

        [Fact]
        public void ModelOptionsRejectUnknownNamesIndexesAndUnchanged()
        {
            var options = new OptiMax().Options;
            Assert.Throws<CollectionValidNameIndexException>(() => options["NoSuchOption"]);
            // Index 0 and Count + 1 both fall outside the range 1 to Count.
            Assert.Throws<CollectionValidRangeIndexException>(() => options[0]);
            Assert.Throws<CollectionValidRangeIndexException>(() => options[options.Count + 1]);
            // An option that exists but still holds its default is not in Changed, and that fails
            // with its own exception type rather than the unknown-name one.
            Assert.Throws<CollectionNotChangedIndexException>(() => options.Changed["MaxErrors"]);
            Assert.Throws<CollectionValidRangeIndexException>(() => options.Changed[1]);
        }

        [Fact]
        public void MplOptionsSeeTheSameOptions()
        {
            var optimax = new OptiMax();
            // MplOptions is built on the library object and shows the same options, with the same
            // count and positions.
            var mplOptions = new MplOptions(optimax);
            Assert.Equal(optimax.Options.Count, mplOptions.Count);
            MplOption real = mplOptions["ZeroTolerance"];
            Assert.Equal(OptionType.Real, real.Type);
            Assert.Equal(mplOptions.Locate("ZeroTolerance"), optimax.Options.Locate("ZeroTolerance"));
            real.Value = 0.5;
            // A value set through the MplOption shows up through optimax.Options, so the two views
            // share the option values.
            Assert.Equal(0.5, optimax.Options["ZeroTolerance"].Value);
            Assert.Equal(1, mplOptions.Changed.Count);
            Assert.Same(typeof(MplOption), mplOptions.Changed[1].GetType());
            Assert.Equal("ZeroTolerance", mplOptions.Changed["ZeroTolerance"].Name);
            Assert.True(real.SetToDefault());
            Assert.Equal(real.DefaultValue, real.Value);
            Assert.Equal(mplOptions.Count, mplOptions.Cast<MplOption>().Count());

            // The three kinds of bad lookup that raise separate exceptions on ModelOptions all
            // raise IndexOutOfRangeException here.
            Assert.Throws<IndexOutOfRangeException>(() => mplOptions["NoSuchOption"]);
            Assert.Throws<IndexOutOfRangeException>(() => mplOptions[0]);
            Assert.Throws<IndexOutOfRangeException>(() => mplOptions.Changed["ZeroTolerance"]);
        }

        [Fact]
        public void InitAndProjectFilesRoundTripChangedOptions()
        {
            var optimax = new OptiMax();
            var options = optimax.Options;
            // Path.GetTempFileName creates both files empty, so the writes below overwrite
            // existing files.
            string init = Path.GetTempFileName(), project = Path.GetTempFileName();
            try
            {
                // Trace: the init file records MaxErrors = 7 and LogFilename = x.log. Those two
                // options are then reset, and only StrictDeclarations = 1 is changed when the
                // project file is written.
                options["MaxErrors"].Value = 7;
                options["LogFilename"].ValueStr = "x.log";
                Assert.True(optimax.WriteInitFile(init));
                options["MaxErrors"].SetToDefault();
                options["LogFilename"].SetToDefault();
                options["StrictDeclarations"].Value = 1;
                Assert.True(optimax.WriteProjectFile(project));
                options["StrictDeclarations"].SetToDefault();

                // Reading the init file brings back the two values saved in it and leaves
                // StrictDeclarations at its default. Only reading the project file marks
                // StrictDeclarations as changed again.
                Assert.True(optimax.ReadInitFile(init));
                Assert.Equal(7, options["MaxErrors"].Value);
                Assert.Equal("x.log", options["LogFilename"].ValueStr);
                Assert.False(options["StrictDeclarations"].Changed);
                Assert.True(optimax.ReadProjectFile(project));
                Assert.True(options["StrictDeclarations"].Changed);

                // The ".dir" folder was never created, so reading and writing both return false
                // instead of throwing.
                Assert.False(optimax.ReadInitFile(Path.Combine(init + ".dir", "missing.ini")));
                Assert.False(optimax.WriteProjectFile(Path.Combine(init + ".dir", "missing.prj")));
            }
            finally
            {
                // Puts every option back to its default and deletes both temp files, even when an
                // assertion above fails.
                foreach (ModelOption o in (IEnumerable)options) o.SetToDefault();
                File.Delete(init);
                File.Delete(project);
            }
        }

        [Fact]
        public void ScanForSolversMakesGlpkTheDefaultSolver()
        {
            var optimax = new OptiMax();
            // After the scan, GLPK is the only solver found, and it becomes the default with
            // number 1.
            optimax.ScanForSolvers();
            Solver solver = optimax.Solver;
            Assert.Equal("GLPK", solver.Name);
            Assert.Equal(1, solver.Nr);
            Assert.Contains("glpk", solver.Filename);
            Assert.EndsWith(solver.Filename, solver.Pathname);
            Assert.False(string.IsNullOrEmpty(solver.VersionStr));
            Assert.StartsWith("GLPK", solver.ToString());

            Solvers solvers = optimax.Solvers;
            Assert.Equal(1, solvers.Count);
            Assert.Equal(1, solvers.Locate("glpk"));
            Assert.Equal(0, solvers.Locate("CPLEX"));
            Assert.Equal("GLPK", solvers[1].Name);
            Assert.Equal("GLPK", solvers["GLPK"].Name);
            // Adding a solver that is already listed returns it; adding one the scan did not find
            // throws CannotAddSolverException.
            Assert.Equal("GLPK", solvers.Add("GLPK").Name);
            Assert.Throws<CannotAddSolverException>(() => solvers.Add("CPLEX"));
            Assert.Throws<CollectionValidRangeIndexException>(() => solvers[2]);
            Assert.Throws<CollectionValidNameIndexException>(() => solvers["CPLEX"]);
        }

        [Fact]
        public void SolverOptionsChangeAndReset()
        {
            var optimax = new OptiMax();
            Solver solver = optimax.Solvers.Add("GLPK");
            SolverOptions options = solver.Options;
            int nr = options.Locate("IterationLimit");
            Assert.True(nr > 0);
            Assert.Equal(0, options.Locate("NoSuchOption"));
            SolverOption limit = options[nr];
            Assert.Equal("IterationLimit", limit.Name);
            Assert.Equal(OptionType.Int, limit.Type);
            Assert.Equal(0, options.Changed.Count);
            limit.Value = 500;
            Assert.True(limit.Changed);
            Assert.Equal("IterationLimit", options.Changed[1].Name);
            Assert.Equal(500, options.Changed["IterationLimit"].Value);
            Assert.True(limit.SetToDefault());
            Assert.False(limit.Changed);
            Assert.Throws<CollectionNotChangedIndexException>(() => options.Changed["IterationLimit"]);
            Assert.Throws<CollectionValidRangeIndexException>(() => options[options.Count + 1]);
            Assert.Throws<CollectionValidNameIndexException>(() => options["NoSuchOption"]);
        }

        [Fact]
        public void NoDefaultSolverBeforeScanOrAdd()
        {
            // A fresh instance has no default solver until ScanForSolvers runs, so reading Solver
            // throws; the solve tests call ScanForSolvers first.
            Assert.Throws<NoDefaultSolverException>(() => new OptiMax().Solver);
        }

        [Fact]
        public void ModelsAddAndLookUp()
        {
            var optimax = new OptiMax();
            Model first = optimax.Models.Add("Plan");
            Model second = optimax.Models.Add("Other");
            // Adding a name that differs only in case returns the existing model, so the count
            // stays 2 and Name keeps the first spelling, "Plan".
            Assert.Same(first, optimax.Models.Add("PLAN"));
            Assert.Equal(2, optimax.Models.Count);
            Assert.Same(second, optimax.Models[2]);
            Assert.Same(first, optimax.Models["plan"]);
            Assert.Equal(2, optimax.Models.Locate("Other"));
            Assert.Equal(0, optimax.Models.Locate("None"));
            Assert.Equal("Plan", first.Name);
            // hModel is the handle behind the model and is non-zero once the model exists.
            Assert.NotEqual(IntPtr.Zero, first.hModel);
            Assert.Throws<CollectionValidRangeIndexException>(() => optimax.Models[3]);
            Assert.Throws<CollectionValidNameIndexException>(() => optimax.Models["None"]);
        }

        [Fact]
        public void LanguageNamesExtensionsAndCollection()
        {
            foreach (var (type, name, ext) in new[] { (LanguageType.MPL, "MPL", "mpl"),
                (LanguageType.AMPL, "AMPL", "mod"), (LanguageType.GAMS, "GAMS", "gms") })
            {
                // Each lookup accepts either the language name or its extension, and all three
                // pairs must map both ways.
                Assert.Equal((type, type), (Language.GetType(name), Language.GetType(ext)));
                Assert.Equal((name, name), (Language.GetName(type), Language.GetName(ext)));
                Assert.Equal((ext, ext), (Language.GetExtension(type), Language.GetExtension(name)));
            }
            // Matching is exact: "Mpl" is not recognized, and an extension with a leading dot
            // yields an empty name.
            Assert.Equal(LanguageType.Unknown, Language.GetType("Mpl"));
            Assert.Equal("", Language.GetName(".mpl"));

            var languages = new Languages(new OptiMax());
            // Languages can be added by extension or by type and are numbered in the order added,
            // so AMPL is number 2. MPL was never added, so looking it up by name throws.
            Language gams = languages.Add("gms");
            Language ampl = languages.Add(LanguageType.AMPL);
            Assert.Equal(LanguageType.GAMS, gams.Type);
            Assert.Same(ampl, languages[2]);
            Assert.Same(ampl, languages["ampl"]);
            Assert.Throws<CollectionValidRangeIndexException>(() => languages[3]);
            Assert.Throws<CollectionValidNameIndexException>(() => languages["MPL"]);
        }
    }
}
