/*
 * Exposes the language options held behind the OptiMax native handle. ModelOption reads and writes
 * one option through its option handle. ModelOptions reaches all options by 1-based number or by
 * name, and ModelChangedOptions shows only those the library reports as changed. No option data is
 * stored: every property and indexer goes to the library, and the changed set is rebuilt by
 * scanning all options on each use. The text forms of values choose string, integer or real output
 * from the option's type.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace Zalrivio.OptiMax {
    public class ModelOption {
        /// <summary>
        /// The option handle from the library; every member passes it on to the library.
        /// </summary>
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
                // A string option returns its text, and an integer option converts the stored
                // double with Convert.ToInt32, so 3.0 shows as 3. Any other type uses the double's
                // own text.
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
                    // For a non-string option the text must parse as a double; text that does not
                    // parse, such as abc, leaves the value unchanged.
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
            // The type is tested as string, then integer, then real, and an option that is none of
            // these gets a placeholder instead of a value.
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
            // This collection name appears in the error texts of the indexers.
            _collectName = "MPL language Options.Changed";
        }
        #region Properties
        public int Count {
            get {
                int changedOptionCount = 0;
                // Asks each option in turn, numbers 1 to the option count, whether it has changed.
                // With 50 options, each read of Count makes 50 change queries.
                int optionCount = Mpllib.GetOptionCount(_hMpl);
                for (int i = 0; i < optionCount; i++) {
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
                // Walks all options and returns the optionNumber-th changed one. Number 2
                // therefore means the second changed option in library order, not option 2.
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
                // Reached when fewer changed options exist than requested; changedOccurence then
                // holds the number found and serves as the upper bound of the reported range. If
                // the handler returns, null is returned.
                Utils._invalidCollectIndexIntRange(optionNumber, _collectName, 1,
                    changedOccurence);
                return null;
            }
        }
        /// <summary>
        /// MPL language Options definition by option name
        /// </summary>
        public ModelOption this[string optionName] {
            get {
                IntPtr hMplOpt = Mpllib.GetOptionByName(_hMpl, optionName);
                // Passes only the last eight characters, '.Changed', as the collection name in the
                // unknown-name error.
                Utils._validateCollectIndexStrName(optionName,
                    _collectName.Substring(_collectName.Length - 8), "option",
                    (hMplOpt != IntPtr.Zero));
                // Once the name matches an option, that option must also be changed; each
                // condition is reported by its own check.
                bool optionChanged = Mpllib.OptionIsChanged(hMplOpt);
                Utils._validateCollectIndexStrChanged(optionName, _collectName, "MPL option", optionChanged);
                return new ModelOption(hMplOpt);
            }
        } // MPL language Options.Changed by index name.
        #endregion
        #region Standard Interface IEnumerable public overload methods
        /// <summary>
        /// Yields changed options in library order, the same order the integer indexer counts in.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            int optionCount = Mpllib.GetOptionCount(_hMpl);
            for (int i = 0; i < optionCount; i++) {
                IntPtr hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
                if (Mpllib.OptionIsChanged(hMplOpt))
                    yield return new ModelOption(hMplOpt);
            }
        }
        #endregion
        #region Standard .NET public overridden methods
        public override string ToString() {
            if (Count == 0)
                return "No MPL Changed Options defined";
            StringBuilder strbld = new StringBuilder();
            foreach (ModelOption option in this)
                strbld.Append(option.ToString() + "\r\n");
            // Takes everything except the trailing \r\n; the Count check before it guarantees at
            // least one line.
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
            // Returns a new view on each access. The view keeps no snapshot, so it reflects
            // options changed later.
            get { return new ModelChangedOptions(_optimax); }
        }
        public int Count {
            get { return Mpllib.GetOptionCount(_hMpl); }
        }
        #endregion
        #region Index Properties
        public int Locate(string optionName) {
            // Library numbers of 0 or below become 0, the result for an unknown name.
            int optionNr = Mpllib.GetOptionNrByName(_hMpl, optionName);
            if (optionNr <= 0)
                return 0;
            return optionNr;
        }
        public ModelOption this[int optionNumber] {
            get {
                // The number is checked against 1 to Count before the handle is requested, and a
                // zero handle is then reported as a separate invalid-index error.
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
        #region Standard Interface IEnumerable public overload methods
        IEnumerator IEnumerable.GetEnumerator() {
            // Count, and with it the library, is queried again on each loop pass.
            for (int i = 0; i < Count; i++) {
                IntPtr hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
                yield return new ModelOption(hMplOpt);
            }
        }
        #endregion
        #region Standard .NET public overridden methods
        public override string ToString() {
            if (Count == 0)
                return "No MPL Options defined";
            StringBuilder strbld = new StringBuilder();
            foreach (ModelOption option in this)
                   strbld.Append(option.ToString() + "\r\n");
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }
}
