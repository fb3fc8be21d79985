using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace Zalrivio.OptiMax {
    public class ModelOption {
        private IntPtr _hMplOpt;
        public ModelOption(IntPtr hMplOpt) {
            _hMplOpt = hMplOpt;
        }
        #region Properties
        public bool Changed {
            get { return Mpllib.OptionIsChanged(_hMplOpt); }
        }
        public double DefaultValue {
            get { return Mpllib.OptionGetDefaultValue(_hMplOpt); }
        }
        public string DefaultValueStr {
            get {
                // String-typed options keep their default as text. Numeric ones are formatted from
                // the double value, and integers are rounded through Convert.ToInt32, which uses
                // banker's rounding and throws on values outside Int32 range.
                if (Mpllib.OptionIsTypeString(_hMplOpt))
                    return Mpllib.OptionGetDefaultValueStr(_hMplOpt);
                double defaultValue = Mpllib.OptionGetDefaultValue(_hMplOpt);
                if (Mpllib.OptionIsTypeInteger(_hMplOpt))
                    return Convert.ToInt32(defaultValue).ToString();
                return defaultValue.ToString();
            }
        }
        public double MaxValue {
            get { return Mpllib.OptionGetMaxValue(_hMplOpt); }
        }
        public double MinValue {
            get { return Mpllib.OptionGetMinValue(_hMplOpt); }
        }
        public string Name {
            get { return Mpllib.OptionGetName(_hMplOpt); }
        }
        public OptionType Type {
            get { return (OptionType)Mpllib.OptionGetType(_hMplOpt); }
        }
        public double Value {
            get { return Mpllib.OptionGetValue(_hMplOpt); }
            set { Mpllib.OptionSetValue(_hMplOpt, value); }
        }
        public string ValueStr {
            get {
                if (Mpllib.OptionIsTypeString(_hMplOpt))
                    return Mpllib.OptionGetValueStr(_hMplOpt);
                double optionValue = Mpllib.OptionGetValue(_hMplOpt);
                if (Mpllib.OptionIsTypeInteger(_hMplOpt))
                    return Convert.ToInt32(optionValue).ToString();
                return optionValue.ToString();
            }
            set {
                if (Mpllib.OptionIsTypeString(_hMplOpt))
                    Mpllib.OptionSetValueStr(_hMplOpt, value);
                else {
                    double newValue;
                    // Text that does not parse as a double is ignored silently and leaves the
                    // value unchanged. Parsing uses the current culture, so the decimal separator
                    // depends on the thread culture.
                    if (double.TryParse(value, out newValue))
                        Mpllib.OptionSetValue(_hMplOpt, newValue);
                }
            }
        }
        #endregion
        #region Methods
        public bool SetToDefault() {
            return Mpllib.OptionSetValueToDefault(_hMplOpt);
        }
        public override string ToString() {
            StringBuilder strbld = new StringBuilder();
            strbld.Append(Name + " = ");
            // Only string options are quoted. Integer values are rounded to Int32 for display, and
            // any other type is shown as unknown rather than throwing.
            if (Mpllib.OptionIsTypeString(_hMplOpt))
                strbld.Append("'" + ValueStr + "'");
            else if (Mpllib.OptionIsTypeInteger(_hMplOpt))
                strbld.Append(Convert.ToInt32(Value).ToString());
            else if (Mpllib.OptionIsTypeReal(_hMplOpt))
                strbld.Append(Value.ToString());
            else
                strbld.Append("<Unknown option type>");
            return strbld.ToString();
        }
        #endregion
    }

    public class ModelChangedOptions : IEnumerable {
        private OptiMax _optimax;
        private IntPtr _hMpl;
        private string _collectName;
        public ModelChangedOptions(OptiMax optimax) {
            _optimax = optimax;
            _hMpl = optimax.hMpl;
            _collectName = "MPL language Options.Changed";
        }
        #region Properties
        public int Count {
            get {
                int changedOptionCount = 0;
                int optionCount = Mpllib.GetOptionCount(_hMpl);
                for (int i = 0; i < optionCount; i++) {
                    // Native option numbers are 1-based, hence i + 1. Count and the indexer walk
                    // the whole list on every call, so repeated indexing costs one full scan each
                    // time.
                    IntPtr hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
                    if (Mpllib.OptionIsChanged(hMplOpt))
                        changedOptionCount++;
                }
                return changedOptionCount;
            }
        }
        #endregion
        #region Index Properties
        /// <summary>
        /// MPL language Options definition by option number (1 - ModelChangedOptions.Count).
        /// </summary>
        public ModelOption this[int optionNumber] {
            get {
                // The position is 1-based among changed options only. For example, optionNumber 2
                // returns the second changed option even if it is the tenth option overall.
                int changedOccurence = 0;
                int optionCount = Mpllib.GetOptionCount(_hMpl);
                for (int i = 0; i < optionCount; i++) {
                    IntPtr hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
                    if (Mpllib.OptionIsChanged(hMplOpt)) {
                        changedOccurence++;
                        if (changedOccurence == optionNumber)
                            return new ModelOption(hMplOpt);
                    }
                }
                // Reached when optionNumber is below 1 or above the number of changed options. The
                // upper bound given is the count actually found during the scan, for example 3
                // when only three options are changed.
                Utils._invalidCollectIndexIntRange(optionNumber, _collectName, 1,
                    changedOccurence);
                // Returns null only if the helper above returns instead of throwing. Callers
                // should not rely on a null result meaning "not found".
                return null;
            }
        }
        /// <summary>
        /// MPL language Options definition by option name
        /// </summary>
        public ModelOption this[string optionName] {
            get {
                IntPtr hMplOpt = Mpllib.GetOptionByName(_hMpl, optionName);
                // This passes the last eight characters of the collection name, which is "Changed"
                // with its leading dot. The name-not-found message therefore refers to the changed
                // subset rather than the full option list.
                Utils._validateCollectIndexStrName(optionName,
                    _collectName.Substring(_collectName.Length - 8), "option",
                    (hMplOpt != IntPtr.Zero));
                // This call is reached only after the name check above has accepted a non-null
                // handle. A name that exists but is unchanged is rejected by the next check rather
                // than returned.
                bool optionChanged = Mpllib.OptionIsChanged(hMplOpt);
                Utils._validateCollectIndexStrChanged(optionName, _collectName, "MPL option", optionChanged);
                return new ModelOption(hMplOpt);
            }
        } // MPL language Options.Changed by index name.
        #endregion
        #region 1. Standard Interface IEnumerable public overload methods
        IEnumerator IEnumerable.GetEnumerator() {
            int optionCount = Mpllib.GetOptionCount(_hMpl);
            for (int i = 0; i < optionCount; i++) {
                IntPtr hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
                if (Mpllib.OptionIsChanged(hMplOpt))
                    yield return new ModelOption(hMplOpt);
            }
        }
        #endregion
        #region 2. Standard .NET public overridden methods
        public override string ToString() {
            if (Count == 0)
                return "No MPL Changed Options defined";
            StringBuilder strbld = new StringBuilder();
            foreach (ModelOption option in (IEnumerable)this)
                strbld.Append(option.ToString() + "\r\n");
            // Each entry is followed by a two-character line break, so dropping the last two
            // characters removes only the trailing break. This is reached only when Count is
            // nonzero, so at least one entry exists and the length never goes below zero.
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }

    public class ModelOptions : IEnumerable {
        private OptiMax _optimax;
        private IntPtr _hMpl;
        public ModelOptions(OptiMax optimax) {
            _optimax = optimax;
            _hMpl = optimax.hMpl;
        }

        #region Properties
        public ModelChangedOptions Changed {
            // A new wrapper is returned on each access. It holds no cached state, so every query
            // reads the current changed flags.
            get { return new ModelChangedOptions(_optimax); }
        }
        public int Count {
            get { return Mpllib.GetOptionCount(_hMpl); }
        }
        #endregion
        #region Index Properties
        public int Locate(string optionName) {
            // Any non-positive result from the library is folded to 0, so 0 always means "not
            // found" to callers.
            int optionNr = Mpllib.GetOptionNrByName(_hMpl, optionName);
            if (optionNr <= 0)
                return 0;
            return optionNr;
        }
        public ModelOption this[int optionNumber] {
            get {
                // The range is checked against the live Count before calling into the library. A
                // null handle for an in-range number is still rejected separately below.
                Utils._validateCollectIndexIntRange(optionNumber,
                    "MPL language Options", 1, Count);
                IntPtr hMplOpt = Mpllib.GetOption(_hMpl, optionNumber);
                Utils._validateCollectOptionIndexNotValid(optionNumber,
                    "MPL language Options", (hMplOpt != IntPtr.Zero));
                return new ModelOption(hMplOpt);
            }
        }
        public ModelOption this[string optionName] {
            get {
                IntPtr hMplOpt = Mpllib.GetOptionByName(_hMpl, optionName);
                Utils._validateCollectIndexStrName(optionName, "MPL language Options",
                    "option", (hMplOpt != IntPtr.Zero));
                return new ModelOption(hMplOpt);
            }
        }
        #endregion
        #region 1. Standard Interface IEnumerable public overload methods
        IEnumerator IEnumerable.GetEnumerator() {
            // Count is re-read from the library on every iteration. Options added or removed
            // during enumeration change how far the loop goes.
            for (int i = 0; i < Count; i++) {
                IntPtr hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
                yield return new ModelOption(hMplOpt);
            }
        }
        #endregion
        #region 2. Standard .NET public overridden methods
        public override string ToString() {
            if (Count == 0)
                return "No MPL Options defined";
            StringBuilder strbld = new StringBuilder();
            foreach (ModelOption option in (IEnumerable)this)
                   strbld.Append(option.ToString() + "\r\n");
            // The trailing line break of the last entry is cut off here. The empty case returns
            // earlier, so the buffer always holds at least one entry with its line break.
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }

    public class Objective {
        /// <summary>
        /// This is the number the objective was created or indexed with. It is stored only for
        /// reporting, and every other property reads the model's single objective through the model
        /// handle, whatever this number is.
        /// </summary>
        private int _objectNr;
        private Model _model;
        private IntPtr _hModel;
        public Objective(int objectNr, Model model) {
            _objectNr = objectNr;
            _model = model;
            _hModel = model.hModel;
        }
        #region Properties
        public int Count {
            get { return Mpllib.MatrixGetVarObjectCount(_hModel); }
        }
        public string Name {
            get { return Mpllib.MatrixGetObjectName(_hModel); }
            set { Mpllib.MatrixSetObjectName(_hModel, value); }
        }
        public double ObjectConst {
            get { return Mpllib.MatrixGetObjectConst(_hModel); }
            set { Mpllib.MatrixSetObjectConst(_hModel, value); }
        }
        /// <summary>
        /// Objective number (1-Objectives.Count).
        /// </summary>
        public int ObjectNr {
            get { return _objectNr; }
        }
        public int QuadCount {
            get { return Mpllib.MatrixGetObjectQuadCount(_hModel); }
        }
        public ObjectSense Sense {
            get {
                if (Mpllib.MatrixIsObjectMaximize(_hModel))
                    return ObjectSense.Maximize;
                else
                    return ObjectSense.Minimize;
            }
            set {
                Mpllib.MatrixSetObjectMaximize(_hModel, (value == ObjectSense.Maximize));
            }
        }
        #endregion

        #region 2. Standard .NET public overridden methods
        public override string ToString() {
            if (Name.Length == 0)
                return "No Objective defined";
            if (Sense == ObjectSense.Maximize)
                return "MAX " + Name;
            return "MIN " + Name;
        }
        #endregion
    }

    public class Objectives : IEnumerable {
        private Model _model;
        private IntPtr _hModel;
        private LanguageType _lang;
        public Objectives(Model model) {
            _model = model;
            _hModel = model.hModel;
            _lang = model.lang;
        }

        #region Properties
        public int Count {
            get {
                // The model holds at most one objective. An empty objective name means none is
                // defined, so Count is either 0 or 1.
                if (Mpllib.MatrixGetObjectName(_hModel).Length == 0)
                    return 0;
                return 1;
            }
        }
        #endregion
        #region Method Arguments
        string _getObjectSenseArg(ObjectSense objectSense) {
            if (objectSense == ObjectSense.Maximize)
                return "sense=MAX";
            else
                return "sense=MIN";
        }
        string _getObjectExprArg(string objectExpr) {
            // The expression is cut to 40 characters plus "..." so that error messages stay short.
            // For example, a 55-character expression shows its first 40 characters.
            return String.Format(", ojbectExpr='{0}'", (objectExpr.Length <= 40) ?
                    objectExpr : objectExpr.Substring(0, 40) + "...");
        }
        #endregion MethodArguments
        #region Methods
        public Objective Add(string objectName, ObjectSense objectSense, string objectExpr) {
            switch (_lang) {
                case LanguageType.MPL: {
                        int objectNr = Mpllib.ModelAddObjective(_hModel, objectName,
                            (int)objectSense, objectExpr);
                        // A return value of 0 from the library means the add failed. The model's
                        // error handler is given a readable call description, and null is returned
                        // if that handler does not throw.
                        if (objectNr == 0) {
                            string arguments = String.Format(
                                "Objectives.Add('{0}'{1}{2})",
                                objectName, _getObjectSenseArg(objectSense),
                                _getObjectExprArg(objectExpr));
                            _model._handleModelAddError(arguments);
                            return null;
                        }
                        return new Objective(objectNr, _model);
                    }
                // Only the MPL language is supported. For any other language, null is returned
                // without reporting an error.
                default:
                    return null;
            }
        }
        public Objective Add(string objectName, string objectSense, string objectExpr) {
            // Sense text is matched without regard to case. If the sense is not recognised and no
            // expression was given, the sense argument is taken as the expression and the sense
            // defaults to Minimize. For example, Add("cost", "3x+2y", "").
            string sense = objectSense.ToUpper(); ObjectSense objectSenseNr = ObjectSense.Minimize;
            if (sense == "MAX" || sense == "MAXIMIZE" || sense == "MAXIMISE")
                objectSenseNr = ObjectSense.Maximize;
            else if (sense == "MIN" || sense == "MINIMIZE" || sense == "MINIMISE")
                objectSenseNr = ObjectSense.Minimize;
            else if (objectExpr == "")
                objectExpr = objectSense;
            return this.Add(objectName, objectSenseNr, objectExpr);
        }
        public Objective Add(string objectName, string objectExpr) {
            return this.Add(objectName, ObjectSense.Minimize, objectExpr);
        }
        public Objective Add(string objectName, ObjectSense objectSense) {
            return this.Add(objectName, objectSense, "");
        }
        public Objective Add(string objectName) {
            return this.Add(objectName, ObjectSense.Minimize, "");
        }
        public Objective Add() {
            return this.Add("obj", ObjectSense.Minimize, "");
        }
        #endregion
        #region Index Properties
        public int Locate(string objectName) {
            // Matching is exact and case-sensitive against the single objective name, so the only
            // possible results are 0 and 1.
            if (Mpllib.MatrixGetObjectName(_hModel) != objectName)
                return 0;
            return 1;
        }
        public Objective this[int objectNumber] {
            get {
                Utils._validateCollectIndexIntRange(objectNumber, "Objectives", 1, Count);
                return new Objective(objectNumber, _model);
            }
        }
        public Objective this[string objectName] {
            get {
                int nr = this.Locate(objectName);
                Utils._validateCollectIndexStrName(objectName, "Objectives", "objective", (nr > 0));
                // The position found by name is always 1 when valid, because there is only one
                // objective.
                return new Objective(nr, _model);
            }
        }
        #endregion
        #region 1. Standard Interface IEnumerable public overload methods
        IEnumerator IEnumerable.GetEnumerator() {
            for (int i = 0; i < Count; i++)
                yield return new Objective(i + 1, _model);
        }
        #endregion
        #region 2. Standard .NET public overridden methods
        public override string ToString() {
            if (Count == 0)
                return "No Objectives defined";
            StringBuilder strbld = new StringBuilder();
            foreach (Objective objective in (IEnumerable)this)
                strbld.Append(objective.ToString() + "\r\n");
            // This drops the line break after the last objective. A Count of zero returns earlier,
            // so Length is at least two here.
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }

    public class OptiMax {
        private Languages _languages;
        private Solvers _solvers;
        private Models _models;
        private ModelOptions _modelOptions;
        private IntPtr _hSolver;
        private IntPtr _hMpl;
        #region Constructors
        public OptiMax() {
            // The native library is initialised with the current process handle and an empty
            // second argument. The collections below read hMpl in their constructors, so this call
            // must come first.
            IntPtr hMplConsole = System.Diagnostics.Process.GetCurrentProcess().Handle;
            _hMpl = Mpllib.InitLibrary(hMplConsole, "");
            _languages = new Languages(this);
            _solvers = new Solvers(this);
            _models = new Models(this);
            _modelOptions = new ModelOptions(this);
            // There is no default solver until ScanForSolvers finds one. Until then, reading
            // Solver throws NoDefaultSolverException.
            _hSolver = IntPtr.Zero;
        }
        #endregion
        #region Properties
        public Models Models {
            get { return _models; }
        }
        public ModelOptions Options {
            get { return _modelOptions; }
        }
        public Solvers Solvers {
            get { return _solvers; }
        }
        public Solver Solver {
            get {
                if (_hSolver == IntPtr.Zero)
                    throw new NoDefaultSolverException();
                return new Solver(_hSolver, this);
            }
        }
        public string BinDirectory {
            get { return Mpllib.GetBinDir(_hMpl); }
        }
        public string FullVersionStr {
            get { return Mpllib.GetFullVersionStr(_hMpl); }
        }
        public IntPtr hMpl {
            get { return _hMpl; }
        }
        public string HomeDirectory {
            get { return Mpllib.GetHomeDir(_hMpl); }
        }
        public string HomeDir {
            get { return this.HomeDirectory; }
        }
        internal IntPtr hSolver {
            get { return _hSolver; }
            set { _hSolver = value; }
        }
        public string ModelDirectory {
            get { return Mpllib.GetModelDir(_hMpl); }
        }
        public string PlatformStr {
            get { return Mpllib.GetPlatformStr(_hMpl); }
        }
        public int VersionNumber {
            get { return Mpllib.GetVersionNumber(_hMpl); }
        }
        public string VersionStr {
            get { return Mpllib.GetVersionStr(_hMpl); }
        }
        #endregion
        #region Methods
        public bool ReadInitFile(string filename) {
            return Mpllib.ReadInitFile(_hMpl, filename);
        }
        public bool ReadProjectFile(string filename) {
            return Mpllib.ReadProjectFile(_hMpl, filename);
        }
        public void ScanForSolvers() {
            Mpllib.ScanForSolvers(_hMpl);
            // The first solver found (1-based) becomes the default. If the scan finds none, any
            // earlier default is kept.
            if (Mpllib.GetSolverCount(_hMpl) > 0)
                _hSolver = Mpllib.GetSolver(_hMpl, 1);
        }
        public bool WriteInitFile(string filename) {
            return Mpllib.WriteInitFile(_hMpl, filename);
        }
        public bool WriteProjectFile(string filename) {
            return Mpllib.WriteProjectFile(_hMpl, filename);
        }
        #endregion
        #region Standard .NET public overridden methods
        public override string ToString() {
            return "MPL OptiMax Library for .Net - Version: " + this.FullVersionStr +
                "  (" + this.PlatformStr + ")";
        }
        #endregion
    }

    public class Solution {
        private Model _model;
        private IntPtr _hModel;
        private LanguageType _lang;
        private Constraints _constraints;
        private Variables _variables;
        #region Constructors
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
        public NonzeroConstraints NonzeroConstraints {
            // A new collection is created on each access, while Constraints and Variables are
            // created once in the constructor and shared.
            get { return new NonzeroConstraints(_model); }
        }
        public NonzeroVariables NonzeroVariables {
            get { return new NonzeroVariables(_model); }
        }
        /// <summary>
        /// This is an alias for NonzeroVariables.
        /// </summary>
        public NonzeroVariables Nonzeros {
            get { return new NonzeroVariables(_model); }
        }
        public Variables Variables {
            get { return _variables; }
        }
        #endregion
        #region Properties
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
            set { Mpllib.SolutionSetStochScenNr(_hModel, value); }
        }
        public double TotalTime {
            // Data import time is not part of this sum; only parse, solve and export times are
            // added.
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
            if (!IsAvailable)
                return "No solution available";
            StringBuilder strbld = new StringBuilder();
            strbld.Append(ResultString + ":\r\n\r\n");
            strbld.Append(_model.Matrix.ObjectName + " = ");
            strbld.Append(ObjectValue.ToString() + "\r\n\r\n");
            foreach (Variable variable in (IEnumerable)NonzeroVariables)
                strbld.Append(variable.ToString() + "\r\n");
            // The final two characters removed here may be the blank line after the objective
            // value when there are no nonzero variables. In that case the text ends with the
            // objective line.
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }

    public class SolverOption {
        private IntPtr _hSolvOpt;
        private IntPtr _hSolver;
        public SolverOption(IntPtr hSolvOpt, IntPtr hSolver) {
            _hSolvOpt = hSolvOpt;
            _hSolver = hSolver;
        }
        #region Properties
        public bool Changed {
            get { return Mpllib.SolverOptionIsChanged(_hSolvOpt); }
        }
        public double DefaultValue {
            get { return Mpllib.SolverOptionGetDefaultValue(_hSolvOpt); }
        }
        public double MaxValue {
            get { return Mpllib.SolverOptionGetMaxValue(_hSolvOpt); }
        }
        public double MinValue {
            get { return Mpllib.SolverOptionGetMinValue(_hSolvOpt); }
        }
        public string Name {
            get { return Mpllib.SolverOptionGetName(_hSolvOpt); }
        }
        public OptionType Type {
            get { return (OptionType)Mpllib.SolverOptionGetType(_hSolvOpt); }
        }
        public double Value {
            get { return Mpllib.SolverOptionGetValue(_hSolvOpt); }
            set { Mpllib.SolverOptionSetValue(_hSolvOpt, value); }
        }
        #endregion
        #region Methods
        public bool SetToDefault() {
            return Mpllib.SolverOptionSetValueToDefault(_hSolvOpt);
        }
        #endregion
        #region Standard .NET public overridden methods
        public override string ToString() {
            StringBuilder strbld = new StringBuilder();
            strbld.Append(Name + " = ");
            // Solver options have no string type here. Integers are rounded to Int32 for display,
            // and anything else is shown as unknown.
            if (Mpllib.SolverOptionIsTypeInteger(_hSolvOpt))
                strbld.Append(Convert.ToInt32(Value).ToString());
            else if (Mpllib.SolverOptionIsTypeReal(_hSolvOpt))
                strbld.Append(Value.ToString());
            else
                strbld.Append("<Unknown option type>");
            return strbld.ToString();
        }
        #endregion
    }

    public class SolverChangedOptions : IEnumerable {
        private Solver _solver;
        private IntPtr _hSolver;
        private string /* solver name */ _solverName;
        private string _collectName;
        public SolverChangedOptions(Solver solver) {
            _solver = solver;
            _hSolver = solver.hSolver;
            // The solver name is read once, at construction, to build the messages. A collection
            // created earlier keeps the name it had at that time.
            _solverName = Mpllib.SolverGetName(_hSolver);
            _collectName = string.Format("{0} solver Options.Changed", _solverName);
        }
        #region Properties
        public int Count {
            get {
                int changedOptionCount = 0;
                int optionCount = Mpllib.SolverGetOptionCount(_hSolver);
                for (int i = 0; i < optionCount; i++) {
                    IntPtr hSolvOpt = Mpllib.SolverGetOption(_hSolver, i + 1);
                    if (Mpllib.SolverOptionIsChanged(hSolvOpt))
                        changedOptionCount++;
                }
                return changedOptionCount;
            }
        }
        #endregion
        #region Index Properties
        public SolverOption this[int optionNumber] {
            get {
                int changedOccurence = 0;
                int optionCount = Mpllib.SolverGetOptionCount(_hSolver);
                for (int i = 0; i < optionCount; i++) {
                    IntPtr hSolvOpt = Mpllib.SolverGetOption(_hSolver, i + 1);
                    if (Mpllib.SolverOptionIsChanged(hSolvOpt)) {
                        changedOccurence++;
                        if (changedOccurence == optionNumber)
                            return new SolverOption(hSolvOpt, _hSolver);
                    }
                }
                // The upper bound reported is the number of changed options seen in the full scan.
                // It is the same value Count would return at this moment.
                Utils._invalidCollectIndexIntRange(optionNumber, _collectName, 1,
                    changedOccurence);
                return null;
            }
        }
        public SolverOption this[string optionName] {
            get {
                IntPtr hSolvOpt = Mpllib.SolverGetOptionByName(_hSolver, optionName);
                // The same trailing-eight-character slice as the language options is used here. It
                // relies on the collection name always ending in ".Changed", so editing that
                // suffix in the constructor changes this message.
                Utils._validateCollectIndexStrName(optionName,
                    _collectName.Substring(_collectName.Length - 8), "solver option",
                    (hSolvOpt != IntPtr.Zero));
                // This runs only after the existence check has passed. An existing but unchanged
                // solver option is reported as not changed instead of being returned.
                bool optionChanged = Mpllib.SolverOptionIsChanged(hSolvOpt);
                Utils._validateCollectIndexStrChanged(optionName, _collectName,
                    _solverName + " solver option", optionChanged);
                return new SolverOption(hSolvOpt, _hSolver);
            }
        } // Solver.Options.Changed by index name.
        #endregion
        #region 1. Standard Interface IEnumerable public overload methods
        IEnumerator IEnumerable.GetEnumerator() {
            int optionCount = Mpllib.SolverGetOptionCount(_hSolver);
            for (int i = 0; i < optionCount; i++) {
                IntPtr hSolvOpt = Mpllib.SolverGetOption(_hSolver, i + 1);
                if (Mpllib.SolverOptionIsChanged(hSolvOpt))
                    yield return new SolverOption(hSolvOpt, _hSolver);
            }
        }
        #endregion
        #region 2. Standard .NET public overridden methods
        public override string ToString() {
            // This message uses the solver's current name, while the index error messages use the
            // name captured in the constructor.
            if (Count == 0)
                return string.Format("No {0} Solver Changed Options defined",
                    _solver.Name);
            StringBuilder strbld = new StringBuilder();
            foreach (SolverOption option in (IEnumerable)this)
                strbld.Append(option.ToString() + "\r\n");
            // This cuts the final line break. With no changed options the method has already
            // returned, so there is at least one line to trim.
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }
}
