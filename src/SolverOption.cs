/*
 * Wraps native solver options and the subset of them whose values have been changed. SolverOption
 * reads and writes one option through its library handle, keeping every value as a double whatever
 * the option's type. SolverChangedOptions has no list of its own: its count, its number indexer
 * and its enumerator each walk every option of the solver from 1 up, asking the library whether
 * each option is changed. Lookup by name gets the option directly and then checks both that it
 * exists and that it is changed.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace Zalrivio.OptiMax {
    /// <summary>
    /// Holds option and solver handles passed in by the caller, and every property calls the
    /// library each time it is read.
    /// </summary>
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
            // The raw integer from the library is cast straight to OptionType, with no range
            // check.
            get { return (OptionType)Mpllib.SolverOptionGetType(_hSolvOpt); }
        }
        public double Value {
            get { return Mpllib.SolverOptionGetValue(_hSolvOpt); }
            set { Mpllib.SolverOptionSetValue(_hSolvOpt, value); }
        }
        #endregion
        #region Methods
        public bool SetToDefault() {
            // Returns the library's success flag for resetting the option to its default.
            return Mpllib.SolverOptionSetValueToDefault(_hSolvOpt);
        }
        #endregion
        #region Standard .NET public overridden methods
        public override string ToString() {
            StringBuilder strbld = new StringBuilder();
            strbld.Append(Name + " = ");
            // Integer options are shown through Convert.ToInt32, which rounds to nearest with ties
            // to even, so 3.7 shows as 4 and 2.5 as 2; options that are neither integer nor real
            // print a placeholder.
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

    /// <summary>
    /// A filtered view of a solver's options; since the changed flags are read live, the count and
    /// positions can differ between calls if options are changed in between.
    /// </summary>
    public class SolverChangedOptions : IEnumerable {
        private Solver _solver;
        private IntPtr _hSolver;
        private string /* solver name */ _solverName;
        private string _collectName;
        public SolverChangedOptions(Solver solver) {
            _solver = solver;
            _hSolver = solver.hSolver;
            // The solver name is read once here and reused in the collection name for error
            // reporting.
            _solverName = Mpllib.SolverGetName(_hSolver);
            _collectName = string.Format("{0} solver Options.Changed", _solverName);
        }
        #region Properties
        /// <summary>
        /// Counts changed options by checking every option, with library option numbers running
        /// from 1 to the option count.
        /// </summary>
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
        /// <summary>
        /// The number picks the n-th changed option in library order: if only options 2 and 4 are
        /// changed, this[1] gives option 2 and this[2] gives option 4.
        /// </summary>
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
                // When the n-th changed option is not found, the range reported is 1 to the number
                // of changed options seen, and null is returned if the call returns.
                Utils._invalidCollectIndexIntRange(optionNumber, _collectName, 1,
                    changedOccurence);
                return null;
            }
        }
        public SolverOption this[string optionName] {
            get {
                // The name is looked up among all the solver's options, and a zero handle means no
                // such option.
                IntPtr hSolvOpt = Mpllib.SolverGetOptionByName(_hSolver, optionName);
                Utils._validateCollectIndexStrName(optionName,
                    _collectName.Substring(_collectName.Length - 8), "solver option",
                    (hSolvOpt != IntPtr.Zero));
                bool optionChanged = Mpllib.SolverOptionIsChanged(hSolvOpt);
                // An option that exists but keeps its default value is rejected by this second
                // check.
                Utils._validateCollectIndexStrChanged(optionName, _collectName,
                    _solverName + " solver option", optionChanged);
                return new SolverOption(hSolvOpt, _hSolver);
            }
        } // Solver.Options.Changed by index name.
        #endregion
        #region Standard Interface IEnumerable public overload methods
        IEnumerator IEnumerable.GetEnumerator() {
            int optionCount = Mpllib.SolverGetOptionCount(_hSolver);
            for (int i = 0; i < optionCount; i++) {
                IntPtr hSolvOpt = Mpllib.SolverGetOption(_hSolver, i + 1);
                if (Mpllib.SolverOptionIsChanged(hSolvOpt))
                    yield return new SolverOption(hSolvOpt, _hSolver);
            }
        }
        #endregion
        #region Standard .NET public overridden methods
        /// <summary>
        /// The empty message uses the solver's Name property, while the other messages use the name
        /// read at construction.
        /// </summary>
        public override string ToString() {
            if (Count == 0)
                return string.Format("No {0} Solver Changed Options defined",
                    _solver.Name);
            StringBuilder strbld = new StringBuilder();
            foreach (SolverOption option in this)
                strbld.Append(option.ToString() + "\r\n");
            // Removes the trailing "\r\n" after the last option.
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }
}
