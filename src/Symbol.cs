using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// A collection of <see cref="Symbol"/> objects for a model.
	/// </summary>
	public class Symbols : IEnumerable
	{
		private Model _model;
		private IntPtr _hModel;
		private LanguageType _lang;
		private List<Symbol> _list;


		//
		//
		// Constructor
		//
		//
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="model">reference to the <see cref="Model"/>object.</param>
		public Symbols(Model model)
		{
			_model = model;
			_hModel = model.hModel;
			_lang = model.lang;
			// For MPL models the symbols live in the library and _list stays null. Every member
			// that touches _list first branches away from MPL.
			if (_lang != LanguageType.MPL)
			{	// List<Symbol> holds the symbols constructed
				// for an OML or LPML model.
				_list = new List<Symbol>();
			}
		}



		//
		// Count (property)
		//
		/// <summary>
		/// Returns the number of symbols in the model.
		/// </summary>
		public int Count
		{
			get
			{
				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					// For MPL the count comes from the library. Otherwise it is the number of
					// symbols added so far.
					return Mpllib.ModelGetSymbolCount(_hModel);
				}
				return _list.Count;
			}
		}


		//
		// Add (method)
		// Not supported for MPL models...
		//
		public Symbol Add(SymbolType symbolType, string name, string declaration,
					int count, int lineNr, int tableNr)
		{
			LanguageType lang = _lang;
			if (lang == LanguageType.MPL)
			{
				// MPL Add throws before touching _list, which is null for MPL.
				string msg = String.Format("The Add() method is not implemented yet for the Symbols[] collection.");
				throw new NotImplementedException(msg);
			}

			// not MPL, so we are constructing symbols on-the-fly
			Symbol mySymbol = new Symbol(symbolType, name, declaration, count, lineNr, tableNr,
				(Count + 1), _model);
			// The new symbol's number is Count + 1, taken before it is added, so numbers run 1..n
			// in list order. For example, the third Add gets number 3 and is stored at _list[2].
			_list.Add(mySymbol);
			return mySymbol;
		}



		//
		// Locate (method)
		//
		/// <summary>
		/// Returns the 1-based index number for the symbol of interest
		/// based on the symbol name.
		/// </summary>
		/// <param name="symbolName">symbol name</param>
		/// <returns>1-based index number</returns>
		public int Locate(string symbolName)
		{
			LanguageType lang = _lang;
			if (lang == LanguageType.MPL)
			{
				int symbolNr = Mpllib.ModelGetSymbolNrByName(_hModel, symbolName);
				// Any zero or negative number from the library is reported as 0, meaning not
				// found.
				if (symbolNr <= 0)
				{
					return 0;
				}
				return symbolNr;
			}


			// else not-MPL (then OML or LPML)
			// we will search the entire array of symbols consistent with the index.
			int count = 0;
			foreach (Symbol sym in _list)
			{
				count++;
				// The match ignores case through ToUpper, and the first match wins, so with
				// duplicate names the earliest one is returned. The 1-based position returned
				// matches the integer indexer.
				if (sym.Name.ToUpper() == symbolName.ToUpper())
				{
					return count;
				}
			}
			// No match gives 0, the same not-found value as the MPL branch.
			return 0;
		}


		//
		//
		// indexed (property)
		//
		//
		/// <summary>
		/// Returns the specified <see cref="Symbol"/>[] object given its 1-based index number.
		/// </summary>
		/// <param name="symbolNumber">1-based index number</param>
		/// <returns>
		/// The <see cref="Symbol"/> object.
		/// </returns>
		/// <exception cref="OptiMaxException">
		/// Thrown if index is out fo range.
		/// </exception>
		public Symbol this[int symbolNumber]
		{
			get
			{
				// are arguments provided okay
				Utils._validateCollectIndexIntRange(symbolNumber, "Symbols", 1, this.Count);

				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					// An MPL Symbol keeps only its number, and each of its properties queries the
					// library on every read.
					return new Symbol(symbolNumber, _model);
				}
				// The 1-based symbol number is converted to the 0-based list position.
				return _list[symbolNumber - 1];
			}
		}

		/// <summary>
		/// Returns the specified Symbol[] object given its name.
		/// </summary>
		/// 
		/// <param name="symbolName">name of the symbol</param>
		/// 
		/// <returns>The <see cref="Symbol"/> object.</returns>
		/// 
		/// <exception cref="OptiMaxException">
		/// Thrown if the symbol name is not valid.
		/// </exception>
		public Symbol this[string symbolName]
		{
			get
			{
				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					int symbolNr = Mpllib.ModelGetSymbolNrByName(_hModel, symbolName);

					// validate provided name...
					Utils._validateCollectIndexStrName(symbolName, "Symbols", "symbol", (symbolNr > 0));

					// This runs only after the validator has accepted the name, so symbolNr is
					// positive here.
					return new Symbol(symbolNr, _model);
				}

				// else not-MPL (then OML or LPML)
				// we will search the entire array of symbols consistent with the index.
				foreach (Symbol sym in _list)
				{
					if (sym.Name.ToUpper() == symbolName.ToUpper())
					{
						return sym;
					}
				}

				// For non-MPL models an unknown name gives null here rather than an exception.
				return null;
			}
		}


		//
		//
		// IEnumerable interface (method)
		//
		//


		/// <summary>
		/// This collection class supports the foreach command.
		/// </summary>
		/// <returns> Returns an IEnumerator.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The next statement drives the foreach...
			LanguageType lang = _lang;
			if (lang == LanguageType.MPL)
			{
				// Symbol numbers are 1-based, so i + 1 is passed. Count is read again on every
				// pass.
				for (int i = 0; i < Count; i++)
				{
					// we return a Symbol object to all users
					// because it is more friendly.
					yield return new Symbol(i + 1, _model);
				}
				yield break;
			}

			// else not-MPL (then OML or LPML)
			for (int i = 0; i < Count; i++)
			{
				// Non-MPL symbols are yielded from the list as stored, not as new objects.
				yield return _list[i];
			}
			yield break;
		}


		//
		//
		// ToString override
		//
		//

		/// <summary>
		/// Converts the variable to a string.
		/// </summary>
		/// <returns>Returns a string.</returns>
		public override string ToString()
		{
			// if none...
			if (this.Count == 0)
			{
				// The empty case returns before the trim below, which removes the trailing "\r\n"
				// and needs at least one entry.
				return "No Symbols defined";
			}

			// More efficient to use StringBuilder...
			StringBuilder sb = new StringBuilder();


			// uses the foreach interator...
			foreach (Symbol sym in this)
			{
				sb.Append(sym.ToString() + "\r\n");
			}
			// remove the last \r\n...
			return (sb.ToString(0, sb.Length - 2));
		}
	}



	/// <summary>
	/// Represents the Symbol object.
	/// </summary>
	public class Symbol
	{
		private int _symbolNr;
		private Model _model;
		private IntPtr _hModel;
		private SymbolType _symbolType;
		private string _name;
		private string _declaration;
		private int _count;
		private int _lineNr;
		private int _tableNr;
		private LanguageType _lang;

		//
		//
		// Constructor
		//
		//
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="symbolNr">1-based index number</param>
		/// <param name="model">Pointer to the Model object.</param>
		public Symbol(int symbolNr, Model model)
		{
			// This constructor alone leaves type, name, declaration and counts at their defaults.
			// It is meant for MPL, where the properties read the library instead.
			_symbolNr = symbolNr;
			_model = model;
			_hModel = model.hModel;
			_lang = model.lang;
		}

		// call for the Add method...
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="symbolType">Enum indicator for data type</param>
		/// <param name="name">Name of symbol.</param>
		/// <param name="declaration">Full declaration of symbol.</param>
		/// <param name="count">Element count.</param>
		/// <param name="lineNr">Model file line number for symbol declaration.</param>
		/// <param name="tableNr">Table number, if any.</param>
		/// <param name="symbolNr">1-based index number</param>
		/// <param name="model">Pointer to the Model object.</param>
		public Symbol(SymbolType symbolType, string name, string declaration,
			int count, int lineNr, int tableNr, int symbolNr, Model model)
			: this(symbolNr, model)
		{
			// These stored values are returned only for non-MPL models. For MPL the properties
			// ignore them.
			_symbolType = symbolType;
			_name = name;
			_declaration = declaration;
			_count = count;
			_lineNr = lineNr;
			_tableNr = tableNr;
		}



		//
		// convert Symbol API Int type to the Zalrivio.OptiMax SymbolType
		//
		private SymbolType _convertSymbolTypeEnum(int symbolType)
		{
			switch (symbolType)
			{
				// The library's integer codes map in order onto SymbolType. Any code outside 0..11
				// also becomes Unknown.
				case Mpllib.SYMBOLTYPE_NONE: return SymbolType.Unknown;
				case Mpllib.SYMBOLTYPE_INDEX: return SymbolType.IndexSet;
				case Mpllib.SYMBOLTYPE_DATACONST: return SymbolType.DataConst;
				case Mpllib.SYMBOLTYPE_DATASTRING: return SymbolType.DataString;
				case Mpllib.SYMBOLTYPE_DATAVECT: return SymbolType.DataVect;
				case Mpllib.SYMBOLTYPE_MACRO: return SymbolType.Macro;
				case Mpllib.SYMBOLTYPE_MACROVECT: return SymbolType.MacroVect;
				case Mpllib.SYMBOLTYPE_PLAINVAR: return SymbolType.PlainVar;
				case Mpllib.SYMBOLTYPE_VARVECT: return SymbolType.VarVect;
				case Mpllib.SYMBOLTYPE_OBJECTIVE: return SymbolType.Objective;
				case Mpllib.SYMBOLTYPE_PLAINCON: return SymbolType.PlainCon;
				case Mpllib.SYMBOLTYPE_CONVECT: return SymbolType.ConVect;
				default: return SymbolType.Unknown;
			}
		}



		//
		// Count (property)
		//
		/// <summary>
		/// Returns the element count of the symbol.
		/// </summary>
		public int Count
		{
			get
			{
				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					return Mpllib.SymbolGetElementCount(_hModel, _symbolNr);
				}
				return _count;
			}
		}


		//
		// Declaration (property)
		//
		/// <summary>
		/// Returns the full declaration text of the symbol.
		/// </summary>
		public string Declaration
		{
			get
			{
				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					return Mpllib.SymbolGetDeclaration(_hModel, _symbolNr);
				}
				return _declaration;
			}
		}


		//
		// LineNumber (property)
		//
		/// <summary>
		/// Returns the line number of the symbol declaration in the model file.
		/// </summary>
		public int LineNumber
		{
			get
			{
				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					return Mpllib.SymbolGetLineNumber(_hModel, _symbolNr);
				}
				return _lineNr;
			}
		}


		//
		// Name (property)
		//
		/// <summary>
		/// Returns the name of the symbol.
		/// </summary>
		public string Name
		{
			get
			{
				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					return Mpllib.SymbolGetName(_hModel, _symbolNr);
				}
				return _name;
			}
		}


		//
		// SymbolNr (property)
		//
		/// <summary>
		/// Returns the 1-based index number of the symbol.
		/// </summary>
		public int SymbolNr
		{
			get
			{
				return _symbolNr;
			}
		}


		//
		// TypeNr (property)
		//
		/// <summary>
		/// Returns the table number of the symbol, if any.
		/// </summary>
		public int TypeNr
		{
			get
			{
				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					// For MPL this is the library's table type number. Otherwise it is the tableNr
					// given to Add.
					return Mpllib.SymbolGetTableTypeNr(_hModel, _symbolNr);
				}
				return _tableNr;
			}
		}


		//
		// Type (property)
		//
		/// <summary>
		/// Returns the symbol type, described by <see cref="SymbolType"/>.
		/// </summary>
		public SymbolType Type
		{
			get
			{
				int type;
				LanguageType lang = _lang;
				if (lang == LanguageType.MPL)
				{
					// The raw library integer is converted, so a code not in the mapping shows as
					// Unknown.
					type = Mpllib.SymbolGetType(_hModel, _symbolNr);
					return _convertSymbolTypeEnum(type);
				}
				return _symbolType;
			}
		}

		//
		//
		// ToString override
		//
		//


		/// <summary>
		/// Converts the variable to a string.
		/// </summary>
		/// <returns>Returns a string.
		/// </returns>
		public override string ToString()
		{
			// The declaration is padded to 40 characters, then the type follows in angle brackets.
			// For example, "x[i]" gives "x[i]" plus 36 spaces, then "  <VarVect>". A longer
			// declaration pushes the type further right.
			return Declaration.PadRight(40) + "  <" + Type.ToString() + ">";
		}
	}
}
