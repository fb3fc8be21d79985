namespace Zalrivio.OptiMax {
	using System;
	using System.Text;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Custom exception thrown from an add method when lastResult != 0.
	/// In this case, MPL has produced an error message and the MPL Model
	/// Parser is rendered useless. No additional calls to any add method
	/// is allowed after an error has occured in an add method.
	/// </summary>
	public class ParserAddErrorException : ApplicationException {
		/// <summary>
		/// Message text includes the model's LastResult and Error, so the model must still be
		/// readable when the exception is built.
		/// </summary>
		public ParserAddErrorException(string addMethod, Model model)
			: base(string.Format("The {0} method returned result = '{1}' ({2}) with the following error message:\n\n{3}", addMethod, model.LastResult.ToString(), (int)model.LastResult, model.Error.ToString())) {
		}
		public ParserAddErrorException(string addMethod, Model model, Exception innerException)
			: base(string.Format("The {0} method returned result = '{1}' ({2}) with the following error message:\n\n{3}", addMethod, model.LastResult.ToString(), (int)model.LastResult, model.Error.ToString()), innerException) {
		}
	}

	/// <summary>
	/// Defines a MPL Option where an option is an MPL control 
	/// that controls the action taken by MPL.
	/// </summary>
	public class MplOption {

		/// <summary>
		/// Wraps a native option handle without owning it; nothing here frees it, so the handle
		/// must stay valid as long as the wrapper is used.
		/// </summary>
		private IntPtr _hMplOpt = IntPtr.Zero;

		public MplOption(IntPtr hMplOpt) {
			_hMplOpt = hMplOpt;
		}

		/// <summary>
		/// Obtains the name of the MPL option specified by handle
		/// hMplOpt. This name is then returned in characters.
		/// </summary>
		public string Name {
			get {
				return Mpllib.OptionGetName(_hMplOpt);
			}
		}

		/// <summary>
		/// Obtains the type of the MPL option specified by handle
		/// hMplOpt. This information is then returned.
		/// </summary>
		public OptionType Type {
			get {
				return (OptionType) Mpllib.OptionGetType(_hMplOpt);
			}
		}

		/// <summary>
		/// Get the integer or double value of a given MPL option.
		/// </summary>
		public double Value {
			get {
				return Mpllib.OptionGetValue(_hMplOpt);
			}
			set {
				Mpllib.OptionSetValue(_hMplOpt, value);
			}
		}

		/// <summary>
		/// Get the string value of a given MPL option.
		/// </summary>
		public string ValueStr {
			get {
				if (Mpllib.OptionIsTypeString(_hMplOpt))
					return Mpllib.OptionGetValueStr(_hMplOpt);
				else {
					double res = Mpllib.OptionGetValue(_hMplOpt);
					if (Mpllib.OptionIsTypeInteger(_hMplOpt))
						return Convert.ToInt32(res).ToString();
					else
						return res.ToString();
				}
			}
			set {
				if (Mpllib.OptionIsTypeString(_hMplOpt))
					Mpllib.OptionSetValueStr(_hMplOpt, value);
				else {
					// For numeric options, text that does not parse as a double is ignored
					// silently and the value stays unchanged.
					double res;
					if (double.TryParse(value, out res))
						Mpllib.OptionSetValue(_hMplOpt, res);
				}
			}
		}

		/// <summary>
		/// Retrieves the default value for the MPL option.
		/// </summary>
		public double DefaultValue {
			get {
				return Mpllib.OptionGetDefaultValue(_hMplOpt);
			}
		}

		/// <summary>
		/// Retrieves the default value or string for the MPL option.
		/// The type of the option determines the form of the value returned.
		/// </summary>
		public string DefaultValueStr {
			get {
				if (Mpllib.OptionIsTypeString(_hMplOpt))
					return Mpllib.OptionGetDefaultValueStr(_hMplOpt);
				else {
					double res = Mpllib.OptionGetDefaultValue(_hMplOpt);
					if (Mpllib.OptionIsTypeInteger(_hMplOpt))
						return Convert.ToInt32(res).ToString();
					else
						return res.ToString();
				}
			}
		}

		/// <summary>
		/// Retrieves the minimum value for the MPL option.
		/// </summary>
		public double MinValue {
			get {
				return Mpllib.OptionGetMinValue(_hMplOpt);
			}
		}

		/// <summary>
		/// Retrieves the maximum value for the MPL option.
		/// </summary>
		public double MaxValue {
			get {
				return Mpllib.OptionGetMaxValue(_hMplOpt);
			}
		}

		public bool Changed {
			get {
				return Mpllib.OptionIsChanged(_hMplOpt);
			}
		}

		/// <summary>
		/// Sets the given option to its default value. It returns TRUE
		/// if it was successful and FALSE otherwise.
		/// </summary>
		public bool SetToDefault() {
			return Mpllib.OptionSetValueToDefault(_hMplOpt);
		}
		public override string ToString() {
			StringBuilder s = new StringBuilder();
			s.Append(this.Name + " = ");
			// Type checks are tried in order string, integer, real; any other type prints a
			// placeholder instead of a value.
			if (Mpllib.OptionIsTypeString(_hMplOpt))
				s.Append("'" + this.ValueStr + "'");
			else if (Mpllib.OptionIsTypeInteger(_hMplOpt))
				s.Append(Convert.ToInt32(this.Value).ToString());
			else if (Mpllib.OptionIsTypeReal(_hMplOpt))
				s.Append(this.Value.ToString());
			else
				s.Append("<Unknown option type>");
			return s.ToString();
		}
	}

	/// <summary>
	/// Specifies all changed MPL Options
	/// </summary>
	public class MplChangedOptions : IEnumerable {

		/// <summary>
		/// Keeps the owning OptiMax so Changed can build new views; the handle is copied once at
		/// construction.
		/// </summary>
		private OptiMax _optimax;
		private IntPtr _hMpl = IntPtr.Zero;

		/// <summary>
		/// Each view is built on demand and holds no snapshot, so its contents follow the current
		/// native change flags.
		/// </summary>
		public MplChangedOptions(OptiMax optimax) {
			_optimax = optimax;
			_hMpl = optimax.hMpl;
		}

		public int Count {
			get {
				int n = 0;
				int i, count = Mpllib.GetOptionCount(_hMpl);
				IntPtr hMplOpt;
				for (i = 0; i < count; i++) {
					// Native option numbers are 1-based, so loop position i maps to option i + 1.
					hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
					if (Mpllib.OptionIsChanged(hMplOpt))
						n++;
				}
				return n;
			}
		}

		public MplOption this[int index] {
			get {
				string errorMessage;
				// The changed-option view counts and indexes changed options only, 1-based; Count
				// rescans every option, so each indexer call walks the full list twice (once for
				// Count, once to find the match).
				if (index < 1 || index > Count) {
					errorMessage = string.Format("The index '{0}' is outside the valid range '{1}..{2}' for MplOptions.Changed[].", index, 1, this.Count);
					throw new IndexOutOfRangeException(errorMessage);
				}
				int n = 0;
				int i, count = Mpllib.GetOptionCount(_hMpl);
				IntPtr hMplOpt;
				for (i = 0; i < count; i++) {
					// Position n counts changed options only; with options 2 and 5 changed, index
					// 2 returns option 5.
					hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
					if (Mpllib.OptionIsChanged(hMplOpt)) {
						n++;
						if (n == index)
							return new MplOption(hMplOpt);
					}
				}
				// Reached only if options changed between the range check and the scan, since both
				// read the native change flags separately.
				errorMessage = string.Format("The index '{0}' is within the valid range '{1}..{2}' for MplOptions.Changed[].", index, 1, this.Count);
				throw new IndexOutOfRangeException(errorMessage);
			}
		}

		public MplOption this[string name] {
			get {
				IntPtr hMplOpt = Mpllib.GetOptionByName(_hMpl, name);
				if (hMplOpt == IntPtr.Zero) {
					string errorMessage = string.Format("The name '{0}' is not recognized as valid option name for MplOptions.Changed[].", name);
					throw new IndexOutOfRangeException(errorMessage);
				}
				// A known option that still has its default value is reported as absent from this
				// view.
				if (!Mpllib.OptionIsChanged(hMplOpt)) {
					string errorMessage = string.Format("The name '{0}' is a valid option name, but not a member of MplOptions.Changed[].", name);
					throw new IndexOutOfRangeException(errorMessage);
				}
				return new MplOption(hMplOpt);
			}
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator() {
			int i, count = Mpllib.GetOptionCount(_hMpl);
			IntPtr hMplOpt;
			for (i = 0; i < count; i++) {
				hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
				if (Mpllib.OptionIsChanged(hMplOpt))
					yield return new MplOption(hMplOpt);
			}
		}
		public override string ToString() {
		    if (this.Count == 0)
		        return "No MPL Changed Options defined";
		    var s = new StringBuilder();
			foreach (MplOption o in this) 
				s.Append(o.ToString() + "\n");
			// Drops the trailing newline; the Count check above guarantees at least one line was
			// appended, so the length is never zero here.
			return s.ToString(0, s.Length - 1);
		}
	}

	/// <summary>
	/// Define a container of IEnumerable&lt;MplOption&gt; objects.
	/// </summary>
	public class MplOptions : IEnumerable {

		private OptiMax _optimax;
		private IntPtr _hMpl = IntPtr.Zero;

		public MplOptions(OptiMax optimax) {
			_optimax = optimax;
			_hMpl = optimax.hMpl;
		}

		public int Count {
			get {
				return Mpllib.GetOptionCount(_hMpl);
			}
		}

		public MplChangedOptions Changed {
			get {
				return new MplChangedOptions(_optimax);
			}
		}

		/// <summary>
		/// Returns the position of the named option in the list of contributed
		/// options, or zero if the name is not that of a contributed option.
		/// </summary>
		public int Locate(string name) {
			int i = Mpllib.GetOptionNrByName(_hMpl, name);
			// Any non-positive native result is folded into 0, so 0 is the single "not found"
			// value for callers.
			if (i <= 0)
				return 0;
			return i;
		}

		public MplOption this[int index] {
			get {
				string errorMessage;
				if (index < 1 || index > Count) {
					errorMessage = string.Format("The index '{0}' is outside the valid range '{1}..{2}' for MplOptions[].", index, 1, this.Count);
					throw new IndexOutOfRangeException(errorMessage);
				}
				// A zero handle means the native library rejected an index that passed the range
				// check.
				IntPtr hMplOpt = Mpllib.GetOption(_hMpl, index);
				if (hMplOpt == IntPtr.Zero) {
					errorMessage = string.Format("The index '{0}' is not valid for MplOptions[].", index);
					throw new IndexOutOfRangeException(errorMessage);
				}
				return new MplOption(hMplOpt);
			}
		}

		public MplOption this[string name] {
			get {
				IntPtr hMplOpt = Mpllib.GetOptionByName(_hMpl, name);
				if (hMplOpt == IntPtr.Zero) {
					string errorMessage = string.Format("The name '{0}' is not recognized as valid option name for MplOptions[].", name);
					throw new IndexOutOfRangeException(errorMessage);
				}
				return new MplOption(hMplOpt);
			}
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator() {
			int i;
			IntPtr hMplOpt;
			// Count is read from the native library on every iteration, so the enumeration follows
			// any change in the option count while iterating.
			for (i = 0; i < this.Count; i++) {
				hMplOpt = Mpllib.GetOption(_hMpl, i + 1);
				yield return new MplOption(hMplOpt);
			}
		}

		public override string ToString() {
			if (this.Count == 0)
				return "No MPL Options defined";
			var s = new StringBuilder();
			foreach (var option in this)
				s.Append(option.ToString() + "\n");
			// Same trailing-newline trim; safe only because an empty list returns early above.
			return s.ToString(0, s.Length - 1);
		}
	}
}
