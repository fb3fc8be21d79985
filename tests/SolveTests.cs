/*
 * Builds models with variables, constraints, matrix coefficients and objectives, solves them, and
 * checks the solutions. Those checks cover activities, reduced costs, shadow prices and slack,
 * plus the matrix statistics and the files that can be written afterwards. Most tests call
 * ScanForSolvers first, so that Solve() without a solver falls back to GLPK as the default. The
 * others cover failures: no solver, no variables, infeasible bounds, bad names, wrong matrix
 * arguments and unwritable files. A last test checks that registered callbacks keep working after
 * garbage collection and receive their user object.
 */
using System.Collections;
using Xunit;
using Zalrivio.OptiMax;

namespace Zalrivio.OptiMax.Tests
{
    public class SolveTests
    {
        // max 3x + 2y  s.t.  c1: x + y <= 4,  c2: x + 3y <= 7,  x <= 3  ->  x = 3, y = 1, z = 11
        static Model SmallLp(OptiMax optimax, string name = "lp")
        {
            // The matrix accepts constraint and variable objects, their names, or their numbers
            // from 1 with the constraint first. So SetValue(2, 1, 1.0) sets c2 on x, and the
            // objective row comes from each variable's ObjectCoeff.
            Model model = optimax.Models.Add(name);
            Variable x = model.PlainVariables.Add("x");
            Variable y = model.PlainVariables.Add("y");
            x.UpperBound = 3;
            x.ObjectCoeff = 3;
            y.ObjectCoeff = 2;
            Constraint c1 = model.PlainConstraints.Add("c1");
            Constraint c2 = model.PlainConstraints.Add("c2");
            c1.Type = ConstraintType.LessThan;
            c1.RHSValue = 4;
            c2.Type = ConstraintType.LessThan;
            c2.RHSValue = 7;
            model.Matrix[c1, x] = 1;
            model.Matrix["c1", "y"] = 1;
            model.Matrix.SetValue(2, 1, 1.0);
            model.Matrix.SetValue(c2, y, 3.0);
            model.Objectives.Add("profit", ObjectSense.Maximize);
            return model;
        }

        [Fact]
        public void SmallLinearProgramSolvesToItsKnownOptimum()
        {
            var optimax = new OptiMax();
            optimax.ScanForSolvers();
            Model model = SmallLp(optimax);
            // No solver is passed, so the default found by the scan is used.
            Assert.Equal(ResultType.Success, model.Solve());

            Solution solution = model.Solution;
            Assert.True(solution.IsAvailable);
            Assert.True(solution.IsFeasible);
            // The last argument is the number of decimal places compared, which allows for
            // floating-point rounding in the solver.
            Assert.Equal(11, solution.ObjectValue, 6);
            Assert.Equal(0, solution.ResultCode);
            Assert.Contains("Optimal", solution.ResultString);
            Assert.Equal((2, 2), (solution.ColumnCount, solution.RowCount));
            Assert.Equal(3, solution.Variables["x"].Activity, 6);
            Assert.Equal(1, solution.Variables[2].Activity, 6);
            // Trace: c1 is binding and has shadow price 2, so x, held at its upper bound 3, has
            // reduced cost 3 - 2*1 = 1. c2 has activity 3 + 3*1 = 6, leaving slack 7 - 6 = 1.
            Assert.Equal(1, solution.Variables["x"].ReducedCost, 6);
            Assert.Equal(2, solution.Constraints["c1"].ShadowPrice, 6);
            Assert.Equal(1, solution.Constraints["c2"].SlackValue, 6);
            Assert.Equal(6, solution.Constraints[2].Activity, 6);
            Assert.Equal(2, solution.NonzeroVariables.Count);
            Assert.False(string.IsNullOrEmpty(solution.ToString()));

            Matrix matrix = model.Matrix;
            Assert.Equal((2, 2, 4), (matrix.VarCount, matrix.ConCount, matrix.NonzeroCount));
            // All 4 cells of the 2 by 2 matrix are nonzero, so the density is 1.0.
            Assert.Equal(1.0, matrix.Density);
            Assert.Equal(3, matrix.GetValue("c2", "y"));
            Assert.Equal(ObjectSense.Maximize, matrix.ObjectSense);
            Assert.Equal("profit", model.Objective.Name);
            // Both variables have objective coefficients, only x has an upper bound, and both
            // constraints are LessThan.
            Assert.Equal((2, 1, 2), (matrix.VarObjectCount, matrix.VarUpperBoundCount, matrix.ConLessThanCount));
            // Writing 0 to a cell takes it out of the nonzero count, from 4 to 3.
            matrix.SetValue("c2", "y", 0.0);
            Assert.Equal(3, matrix.NonzeroCount);
        }

        [Fact]
        public void SolveWithAChosenSolverAndOptionAndThroughSolveModel()
        {
            var optimax = new OptiMax();
            optimax.ScanForSolvers();
            Solver glpk = optimax.Solvers["GLPK"];
            // Solver options persist on the solver object, so the change is undone in the finally
            // block.
            glpk.Options["Presolve"].Value = 1;
            try
            {
                Model model = SmallLp(optimax, "chosen");
                Assert.Equal(ResultType.Success, model.Solve(glpk));
                // The cast picks the Solver overload with a null solver, and the solve still
                // reaches the same optimum.
                Assert.Equal(ResultType.Success, model.Solve((Solver)null));
                Assert.Equal(11, model.Solution.ObjectValue, 6);
                string file = Path.Combine(Path.GetTempPath(), "optimax-solve.mpl");
                File.WriteAllText(file, "TITLE solve;");
                // SolveModel reads the file and then solves, with or without a solver given; a
                // file holding only a TITLE still returns Success.
                Assert.Equal(ResultType.Success, model.SolveModel(file, glpk));
                Assert.Equal(ResultType.Success, model.SolveModel(file));
            }
            finally
            {
                glpk.Options["Presolve"].SetToDefault();
            }
        }

        [Fact]
        public void VectorsAndBulkSettersSolve()
        {
            var optimax = new OptiMax();
            optimax.ScanForSolvers();
            Model model = optimax.Models.Add("vectors");
            model.IndexSets.AddNameSet("p", new[] { "a", "b" });
            VariableVector make = model.VariableVectors.Add("make[p]");
            // Setting a property on the vector applies it to each element, so make[a] and make[b]
            // both get bound 5 and coefficient 1, and both limits get <= 2.
            make.UpperBound = 5;
            make.ObjectCoeff = 1;
            ConstraintVector limit = model.ConstraintVectors.Add("limit[p]");
            limit.Type = ConstraintType.LessThan;
            limit.RHSValue = 2;
            Assert.Equal(2, make.Count);
            Assert.Equal("make[b]", make["b"].Name);
            // An element name outside p throws, and the message names both the element and the
            // vector.
            var badPos = Assert.Throws<VectorNotValidPosException>(() => make["none"]);
            Assert.Contains("'none' for the Variable vector 'make'", badPos.Message);
            for (int i = 1; i <= 2; i++)
                model.Matrix.SetValue(i, i, 1.0);
            model.Objectives.Add("total", ObjectSense.Maximize);
            Assert.Equal(ResultType.Success, model.Solve());
            Assert.Equal(4, model.Solution.ObjectValue, 6);
            Assert.Equal(2, make["a"].Activity, 6);
            Assert.Equal(2, make.NonzeroVariables.Count);
            Assert.Equal(2, limit["b"].Activity, 6);
            Assert.Equal("limit[a]", model.ConstraintVectors["limit"].Constraints.Cast<Constraint>().First().Name);

            // The view is taken in a separate method so that the vector it came from is
            // unreachable in this frame. The forced collection then checks that the view still
            // enumerates both constraints.
            VectorConstraints view = ConstraintsOfATemporaryVector(model);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal(2, view.Cast<Constraint>().Count());
        }

        /// <summary>
        /// NoInlining keeps the vector object out of the calling test's frame, so it can be
        /// collected before the view is used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static VectorConstraints ConstraintsOfATemporaryVector(Model model)
        {
            return model.ConstraintVectors["limit"].Constraints;
        }

        [Fact]
        public void IntegerVariableIsBranchedOn()
        {
            var optimax = new OptiMax();
            optimax.ScanForSolvers();
            Model model = optimax.Models.Add("mip");
            Variable x = model.PlainVariables.Add("x", VariableType.Integer);
            Variable b = model.PlainVariables.Add("b", VariableType.Binary);
            x.ObjectCoeff = 1;
            b.ObjectCoeff = 1;
            Constraint c = model.PlainConstraints.Add("c");
            c.Type = ConstraintType.LessThan;
            // With x integer and capped at 3.5, the best value is 3. b is binary with no
            // constraint, so it reaches 1.
            c.RHSValue = 3.5;
            model.Matrix[c, x] = 1;
            model.Objectives.Add("z", ObjectSense.Maximize);
            Assert.Equal(ResultType.Success, model.Solve());
            Assert.Equal(3, x.Activity, 6);
            Assert.Equal(1, b.Activity, 6);
            Assert.True(x.IsInteger);
            Assert.Equal((1, 1), (model.Matrix.VarIntegerCount, model.Matrix.VarBinaryCount));
        }

        [Fact]
        public void SolveFailsWithoutSolverVariablesOrFeasibleSolution()
        {
            var optimax = new OptiMax();
            Model model = optimax.Models.Add("fail");
            model.UseExceptions = false;
            model.PlainVariables.Add("x");
            // This library object has not scanned for solvers yet, so the solve fails as
            // SolverNotAvail rather than throwing, since exceptions are off.
            Assert.Equal(ResultType.SolverNotAvail, model.Solve());

            optimax.ScanForSolvers();
            Model empty = optimax.Models.Add("empty");
            // A model with no variables throws under the default UseExceptions, and the cause
            // stays in LastResult.
            Assert.Throws<ModelResultException>(() => empty.Solve());
            Assert.Equal(ResultType.NoVariables, empty.LastResult);

            Variable x = model.PlainVariables["x"];
            Constraint c = model.PlainConstraints.Add("c");
            c.Type = ConstraintType.GreaterThan;
            c.RHSValue = 5;
            x.UpperBound = 1;
            model.Matrix[c, x] = 1;
            // x must be at least 5 but at most 1, so there is no feasible point, and Solution
            // reports nothing available.
            Assert.Equal(ResultType.NoSolution, model.Solve());
            Assert.False(model.Solution.IsAvailable);
        }

        [Fact]
        public void MissingNamesAndWrongMatrixArgumentsAreRejected()
        {
            var optimax = new OptiMax();
            Model model = SmallLp(optimax, "names");
            Assert.Throws<CollectionValidNameIndexException>(() => model.PlainVariables["z"]);
            Assert.Throws<CollectionValidNameIndexException>(() => model.PlainConstraints["z"]);
            // The indexer expects the constraint first and the variable second, so a variable in
            // the first place or a constraint in the second is rejected.
            Assert.Throws<MatrixArgNotValidTypeException>(() => model.Matrix[model.PlainVariables["x"], "y"]);
            Assert.Throws<MatrixArgNotValidTypeException>(() => model.Matrix["c1", model.PlainConstraints["c1"]]);
            // Adding a variable name that already exists throws, because UseExceptions is still
            // on.
            Assert.Throws<ModelAddErrorException>(() => model.PlainVariables.Add("x"));
        }

        [Fact]
        public void InputSolutionAndMappingFiles()
        {
            var optimax = new OptiMax();
            optimax.ScanForSolvers();
            Model model = SmallLp(optimax, "files");
            model.Solve();
            string dir = Path.Combine(Path.GetTempPath(), "optimax-files");
            Directory.CreateDirectory(dir);
            Assert.True(model.WriteMpsFile(Path.Combine(dir, "m.mps")));
            Assert.Contains("c1", File.ReadAllText(Path.Combine(dir, "m.mps")));
            Assert.True(model.WriteInputFile(Path.Combine(dir, "m.lp"), InputFileType.Cplex));
            Assert.Contains("Maximize", File.ReadAllText(Path.Combine(dir, "m.lp")));
            Assert.True(model.WriteInputFile(Path.Combine(dir, "m2.mps"), InputFileType.Mps));
            Assert.True(model.WriteSolutionFile(Path.Combine(dir, "m.sol")));
            Assert.Contains("x 3", File.ReadAllText(Path.Combine(dir, "m.sol")));
            Assert.True(model.WriteMappingFile(Path.Combine(dir, "m.map")));
            Assert.Contains("C2 y", File.ReadAllText(Path.Combine(dir, "m.map")));

            // The "none" subfolder was never created, so the write fails. With exceptions still
            // on, the failure is thrown.
            Assert.Throws<CannotWriteFileException>(() => model.WriteMpsFile(Path.Combine(dir, "none", "m.mps")));
            model.UseExceptions = false;
            // With exceptions off, writes return false instead: here for the Xa format, and for a
            // solution file in the missing folder.
            Assert.False(model.WriteInputFile(Path.Combine(dir, "m.xa"), InputFileType.Xa));
            Assert.False(model.WriteSolutionFile(Path.Combine(dir, "none", "m.sol")));
        }

        [Fact]
        public void CallbacksSurviveACollectionAndGetTheirUserParameter()
        {
            var optimax = new OptiMax();
            optimax.ScanForSolvers();
            Model model = optimax.Models.Add("callbacks");
            var seen = new List<string>();
            object user = "token";
            // Each callback records what it saw. The user object "token" is passed at registration
            // and comes back as the u argument.
            model.RegisterStatusHeaderCallback((t, s, u, m) => { seen.Add("header:" + u); return 0; }, user);
            model.RegisterStatusCounterCallback((t, v, u, m) => { seen.Add("counter:" + t); return 0; }, user);
            model.RegisterSolverMsgLogCallback((t, s, u, m) => { seen.Add("solver"); return 0; }, user);
            model.RegisterSolverLPIterCallback((i, o, f, inf, u, m) => { seen.Add("lpiter"); return 0; }, user);
            model.RegisterStatusAlgorithmCallback((a, u, m) => { seen.Add("alg:" + a); return 0; }, user);
            model.RegisterStatusMemUsedCallback((k, u, m) => { seen.Add("mem"); return 0; }, user);
            model.RegisterMessageLogCallback((t, s, u, m) => { seen.Add("msg"); return 0; }, user);
            model.RegisterSolverMipImproveCallback((n, b, u, m) => { seen.Add("improve"); return 0; }, user);
            model.RegisterSolverTerminateCallback((u, m) => 0, user);
            // Collecting twice, with finalizers run in between, checks that the registered
            // delegates stay reachable through the model and are still called by the solve below.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Variable x = model.PlainVariables.Add("x", VariableType.Integer);
            // An integer x capped at 2.5 makes this a MIP, so the MIP algorithm status and the
            // improved-solution callback are both expected to fire.
            x.UpperBound = 2.5;
            x.ObjectCoeff = 1;
            model.Objectives.Add("z", ObjectSense.Maximize);
            Assert.Equal(ResultType.Success, model.Solve());
            Assert.Contains("header:token", seen);
            Assert.Contains("counter:" + CountType.Variables, seen);
            Assert.Contains("solver", seen);
            Assert.Contains("lpiter", seen);
            Assert.Contains("alg:" + AlgType.MIP, seen);
            Assert.Contains("mem", seen);
            Assert.Contains("msg", seen);
            Assert.Contains("improve", seen);
        }
    }
}
