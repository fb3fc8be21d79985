/*
 * Wraps a model's data strings. DataString reads and writes one entry through the native library,
 * using the model handle and the entry's 1-based number. DataStrings adds, finds, indexes and
 * lists these entries. For MPL models the library assigns the numbers and holds the entries; for
 * other languages Add(name) appends to a local list and numbers each entry by its position. Count
 * and the indexers always ask the library, and each access builds a new DataString, so no wrapper
 * keeps a value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Zalrivio.OptiMax
{
    #region DataStrings

	/// <summary>
	/// Allows access to a data string belonging to a model.
	/// </summary>
	public class DataString
	{
		//   ***     CONSTRUCTOR AND DESTRUCTOR     ***
		//---------------------------------------------

		//MEMBERS
		int _stringNr;
		Model _model;
		/// <summary>
		/// The handle is copied from the model at construction, and every getter and setter passes
		/// that copy to the library.
		/// </summary>
		nint _hModel;

		public DataString(int stringNr, Model model)
		{
			this._stringNr = stringNr;
			this._model = model;
			this._hModel = model.hModel;
		}


		//    ***        METHODS AND PROPERTIES         ***
		//--------------------------------------------


		public int StringNr => _stringNr;

        /// <summary>
        /// Name and both value properties read straight from the library on each access; nothing is
        /// stored in this object.
        /// </summary>
        public string Name => Mpllib.DataStringGetName(_hModel, _stringNr);

        public string ValueStr
        {
            get => Mpllib.DataStringGetValueStr(_hModel, _stringNr);
            set => Mpllib.DataStringSetValueStr(_hModel, _stringNr, value);
        }

		/// <summary>
		/// Value and ValueStr call the same library functions, so either one can read or write the
		/// text.
		/// </summary>
		public string Value                             
        { 
			get => Mpllib.DataStringGetValueStr(_hModel, _stringNr);
			set
            {
                Mpllib.DataStringSetValueStr(_hModel, _stringNr, value);

            }
		}

        public override string ToString()
        {
            // For a string named price holding low, this gives price = 'low'.
            return Name + " = '" + ValueStr.ToString() + "'";
        }

    }

    public class DataStrings : IEnumerable
    {

        //    ***        VARIABLES         ***
        //-------------------------------------------

        //fields
        Model _model;
        nint _hModel;
        /// <summary>
        /// The list is created only when the model's language is not MPL. For MPL models it stays
        /// null, and only the MPL branches of Add run for them.
        /// </summary>
        List<DataString> _list;

        //    ***     CONSTRUCTOR AND DESTRUCTOR     ***
        //---------------------------------------------
        public DataStrings(Model model)
        {
            _model = model;
            _hModel = model.hModel;

            if (model.lang != LanguageType.MPL)
                _list = new List<DataString>();

        }


        //    ***        METHODS AND PROPERTIES         ***
        //--------------------------------------------


        public int Count => Mpllib.ModelGetSymbolTypeCount(_hModel, (int)SymbolType.DataString);

        private string _getDataAttrArg(string dataAttr)
        {
            // An empty attribute returns an empty string, so the error text then leaves out the
            // dataAttr part.
            return dataAttr.Length <= 0 ? "" : ", dataAttr='" + dataAttr + "'";
        }

        private string _getDataExprArg(string dataExpr)
        {
            // An expression longer than 40 characters is cut to its first 40 plus '...'. A
            // 50-character expression therefore shows as 43 characters in the error text.
            return ", dataExpr='" + (dataExpr.Length <= 40 ? dataExpr : dataExpr.Substring(0, 40) + "...") + "'";
        }


        public DataString Add(string dataName, string dataStr)
        {
            switch (_model.lang)
            {
                case LanguageType.MPL:
                    // The library returns 0 when it cannot add the string; any other value is the
                    // new entry's number.
                    int stringNr = Mpllib.ModelAddDataString(_hModel, dataName, dataStr);
                    if (stringNr == 0)
                    {
                        string sCall = "DataStrings.Add('" + dataName + "', string=" + dataStr + ")";
                        // The call text and message are passed to the model's error handling, and
                        // null is returned to the caller.
                        _model._handleModelAddError(sCall, "Could not add Data String");
                        return null;
                    }
                    return new DataString(stringNr, _model);
                    
                // Languages other than MPL get null from this overload.
                default: return null;
            }
        }

        public DataString Add(string dataName)
        {
            switch (_model.lang)
            {
                case LanguageType.MPL:
                    // For MPL, a name alone adds a string with an empty value through the
                    // two-argument overload.
                    return Add(dataName, "");
                default:
                    // As with DataConstants, a non-MPL entry is numbered by its list position.
                    var sym = new DataString(_list.Count + 1,_model);
                    // With two entries already in the list, the new one gets number 3.
                    _list.Add(sym);
                    return sym;
            }
        }

        public DataString Add(string dataName, string dataExpr, string dataAttr)
        {
            switch (_model.lang)
            {
                case LanguageType.MPL:
                    // This call takes an expression and attributes instead of a literal value; a
                    // result of 0 again means failure.
                    int stringNr = Mpllib.ModelAddDataStringEx(_hModel, dataName, dataExpr, dataAttr);
                    if (stringNr == 0)
                    {
                        string sCall = "DataStrings.Add('" + dataName + "'"+ _getDataExprArg(dataExpr) + _getDataAttrArg(dataAttr) + ")";
                        _model._handleModelAddError(sCall);
                        return null;
                    }
                    return new DataString(stringNr, _model);
                    
                default: return null;
            }
        }

        public int Locate(string dataName)
        {
            var nTypeNr = Mpllib.ModelGetTypeNrBySymbolNameType(_model.hModel, dataName, (int)SymbolType.DataString);
            // Any result of 0 or below becomes 0, so callers can treat 0 as not found.
            return nTypeNr <= 0 ? 0 : nTypeNr;
        }

        // By element number:
        public DataString this[int dataNumber]
        {
            get
            {
                // Valid numbers run from 1 to Count, and the range check runs before any wrapper
                // is built.
                Utils._validateCollectIndexIntRange(dataNumber, "DataStrings", 1, Count);
                return new DataString(dataNumber, _model);
            }
        }
        // By element name:
        public DataString this[string dataName]
        {
            get
            {
                var nTypeNr = Mpllib.ModelGetTypeNrBySymbolNameType(_model.hModel, dataName, (int)SymbolType.DataString);

                // A type number above 0 means the name belongs to a data string of this model; the
                // check receives that result.
                Utils._validateCollectIndexStrName(dataName, "DataStrings", "data string", nTypeNr > 0);

                return new DataString(nTypeNr, _model);
            }
        }

        //   ***           ENUMERATORS           ***
        //-------------------------------------------

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Yields numbers 1 through Count. Count is evaluated again on each pass, so the
            // library is queried at every step.
            for (int i = 0; i < Count; i++) 
                yield return new DataString(i + 1, _model);
        }

        //   ***          TO-STRING METHOD         ***
        //------------------------------------------
        public override string ToString()
        {
            if (Count == 0) return "No Data Strings defined";

            StringBuilder sb = new StringBuilder();

            foreach (DataString ds in this)
            {
                sb.Append(ds.ToString() + "\r\n");
            }

            // Drops the final \r\n, which is two characters. The Count check above guarantees at
            // least one line was appended.
            return sb.ToString(0, sb.Length - 2);

        }

    }
    #endregion

}
