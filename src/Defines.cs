using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;


namespace Zalrivio.OptiMax {
	/// <summary>
	/// Defines encapsultes the MPL $DEFINE conditional directives.
	/// </summary>

	public class  Defines: IEnumerable {

		private	Model		_model;
		private List<String>	_defines;

		/// <summary>
		/// Defines constructor.
		/// </summary>
		/// <param name="Model model">
		/// model is the MPL Model class instance the Defines class refers to.
		/// </param>

		public Defines( Model model) {
			_model = model;
			_defines = new System.Collections.Generic.List<string>();
		}


		/// <summary>
		/// Returns the count of $DEFINE directives specified in the MPL model.
		/// </summary>
		public int Count {
			get {
				return _defines.Count;
			}
		} // Count

		/// <summary>
		/// Duplicates are kept, so the same name can be added more than once.
		/// </summary>
		public void Add( string condDirName) {
			_defines.Add(condDirName);
		}

		/// <summary>
		/// Returns the 1-based position of the first exact match, the same numbering the int
		/// indexer uses, or 0 when the name is absent.
		/// </summary>
		public int Locate( String condDirName) {
			int i = 0;
			foreach (String sp in _defines)
			{
				++i;
				if (condDirName == sp) return i;
			}
			return 0;
		}

		/// <summary>
		/// Returns an empty string when no defines exist; otherwise e.g. "A;B".
		/// </summary>
		public string GetStr()
		{
			return String.Join(";",_defines.ToArray());
		}


		// Allow Defines to be accessed like an array.


		/// <summary>
		/// Allows the $DEFINE directives to be accessed as a list using a numerical index.
		/// </summary>

		public String this[int condDirNumber] {
			get {
				// Valid indexes run from 1 to Count, so index 1 reads the first element of the
				// list.
				Utils._validateCollectIndexIntRange( condDirNumber, "Defines", 1, this.Count);
				return _defines[condDirNumber - 1];
			}
		}

		public String this[string condDirName] {
			get {
				foreach ( String sp in _defines)
					if (condDirName == sp) return sp;
				// Reached only when no entry matches; "" is returned only if this call does not
				// throw.
				Utils._validateCollectIndexStrName( condDirName, "Defines", "define", false);
				return "";
			}
		}


		#region IEnumerable Members

		/// <summary>
		/// Returns an enumerator for the Defines collection.
		/// </summary>
		/// <returns>
		/// The IEnumerator interface for the set of $DEFINE directives.
		/// </returns>

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			foreach ( String sp in _defines)
				yield return sp;
		} // GetEnumerator()



		#endregion // IEnumerator Members

		/// <summary>
		/// ToString returns a String representation of the Defines.
		/// </summary>
		/// <returns>
		/// String representation of the Defines.
		/// </returns>

		public override String ToString() {

			if (Count == 0) return "No Defines defined";

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			foreach ( String sp in _defines) {
				sb.Append( sp + "\r\n");
			} // foreach
			// Drops the trailing "\r\n" of the last entry; the Count check above keeps the length
			// at 2 or more.
			return sb.ToString(0, sb.Length-2);
		} // ToString()


	} // class Defines
} // namespace
