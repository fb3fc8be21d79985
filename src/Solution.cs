/*
 * Exposes the result of solving a model as read-through properties over the native library, keyed
 * by the model handle. Most counters, timings, bounds and status flags are fetched from the
 * library on every read, so their values follow whatever the library currently holds for that
 * model. The Constraints and Variables collections are built once per Solution, while the non-zero
 * collections are built anew on every access. ToString reports the result string, the objective
 * value and the non-zero variables when a solution is available.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace Zalrivio.OptiMax {
    public class Solution {
        private Model _model;
        private IntPtr _hModel;
        private LanguageType _lang;
        private Constraints _constraints;
        private Variables _variables;
        #region Constructors
        /// <summary>
        /// Constraints and Variables are created here once and the same instances are returned on
        /// every later access.
        /// </summary>
        public Solution(Model model) {
            _model = model;
            _hModel = model.hModel;
            _lang = model.lang;
            _constraints = new Constraints(model);
            _variables = new Variables(model);
        }
        #endregion
        #region Collections
        public Constraints Constraints {
            get { return _constraints; }
        }
        /// <summary>
        /// A new collection is made on each read, so two reads give two separate objects over the
        /// same model.
        /// </summary>
        public NonzeroConstraints NonzeroConstraints {
            get { return new NonzeroConstraints(_model); }
        }
        public NonzeroVariables NonzeroVariables {
            get { return new NonzeroVariables(_model); }
        }
        /// <summary>
        /// Returns the same kind of collection as NonzeroVariables, again newly made on each read.
        /// </summary>
        public NonzeroVariables Nonzeros {
            get { return new NonzeroVariables(_model); }
        }
        public Variables Variables {
            get { return _variables; }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Row and column counts come from the solution functions, while ConCount and VarCount
        /// below come from the matrix functions.
        /// </summary>
        public int ColumnCount {
            get { return Mpllib.SolutionGetColumnCount(_hModel); }
        }
        public int ConCount {
            get { return Mpllib.MatrixGetConstraintCount(_hModel); }
        }
        public int ConNotFeasible {
            get { return Mpllib.SolutionConNotFeasible(_hModel); }
        }
        public double DataImportTime {
            get { return Mpllib.SolutionGetDataImportTime(_hModel); }
        }
        public double ExportSolTime {
            get { return Mpllib.SolutionGetExportSolTime(_hModel); }
        }
        public bool IsAvailable {
            get { return Mpllib.SolutionIsAvailable(_hModel); }
        }
        public bool IsFeasible {
            get { return Mpllib.SolutionIsFeasible(_hModel); }
        }
        public bool IsRangesAvailable {
            get { return Mpllib.SolutionIsRangesAvailable(_hModel); }
        }
        public bool IsStochastic {
            get { return Mpllib.SolutionIsStochastic(_hModel); }
        }
        public int IterationCount {
            get { return Mpllib.SolutionGetIterationCount(_hModel); }
        }
        public double MipBestBound {
            get { return Mpllib.SolutionGetMipBestBound(_hModel); }
        }
        public int MipImproveCount {
            get { return Mpllib.SolutionGetMipImproveCount(_hModel); }
        }
        public double MipImproveTime {
            get { return Mpllib.SolutionGetMipImproveTime(_hModel); }
        }
        public int MipNodeCount {
            get { return Mpllib.SolutionGetMipNodeCount(_hModel); }
        }
        public double ObjectValue {
            get { return Mpllib.SolutionGetObjectValue(_hModel); }
        }
        public double ParserTime {
            get { return Mpllib.SolutionGetParserTime(_hModel); }
        }
        public int ResultCode {
            get { return Mpllib.SolutionGetResultCode(_hModel); }
        }
        public string ResultString {
            get { return Mpllib.SolutionGetResultString(_hModel); }
            // Writing goes through a model function rather than a solution function.
            set { Mpllib.ModelSetResultString(_hModel, value); }
        }
        public int RowCount {
            get { return Mpllib.SolutionGetRowCount(_hModel); }
        }
        public double SolverTime {
            get { return Mpllib.SolutionGetSolverTime(_hModel); }
        }
        public int StochScenNr {
            get { return Mpllib.SolutionGetStochScenNr(_hModel); }
            // The value is passed straight to the library on write and read back from it on each
            // get.
            set { Mpllib.SolutionSetStochScenNr(_hModel, value); }
        }
        public double TotalTime {
            // Adds parser, solver and export times but not DataImportTime; for example 0.2 + 1.5 +
            // 0.1 gives 1.8.
            get { return this.ParserTime + SolverTime + ExportSolTime; }
        }
        public int VarCount {
            get { return Mpllib.MatrixGetVariableCount(_hModel); }
        }
        public int VarNotFeasible {
            get { return Mpllib.SolutionVarNotFeasible(_hModel); }
        }
        #endregion
        #region Standard .NET public overridden methods
        public override string ToString() {
            // Without an available solution none of the other values are read.
            if (!IsAvailable)
                return "No solution available";
            StringBuilder strbld = new StringBuilder();
            // The layout is the result string, a blank line, "name = value", a blank line, then
            // one line per non-zero variable.
            strbld.Append(ResultString + ":\r\n\r\n");
            strbld.Append(_model.Matrix.ObjectName + " = ");
            strbld.Append(ObjectValue.ToString() + "\r\n\r\n");
            foreach (Variable variable in NonzeroVariables)
                strbld.Append(variable.ToString() + "\r\n");
            // Dropping the last two characters removes the final "\r\n"; with no non-zero
            // variables this leaves one line break after the objective value.
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }
}
