/*
 * Exposes a model's data constants. Each DataConstant stores only its number and model and reads
 * or writes its name and value through Mpllib on every access. The collection's count, lookups and
 * enumeration query the library's symbol table whatever the language. For MPL models, the Add
 * overloads create the constant in the library. For other models, only Add(name) appends to a
 * local list and the other overloads return null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Zalrivio.OptiMax
{
	#region DataConstants

	/// <summary>
	/// Allows access to a data constant belonging to a model.
	/// </summary>
	public class DataConstant
	{
        //    ***     CONSTRUCTOR AND DESTRUCTOR     ***
        //---------------------------------------------

        //MEMBERS
        int _constNr;
        Model _model;
        nint _hModel;

        /// <summary>
        /// No value is cached; Name and Value are fetched from the library each time they are read.
        /// </summary>
        public DataConstant(int constNr, Model model)
        {
            _constNr = constNr;
            _model = model;
            _hModel = model.hModel;
        }

        //    ***        METHODS AND PROPERTIES         ***
        //--------------------------------------------

        public int ConstNr => _constNr;

        public string Name => Mpllib.DataConstantGetName(_hModel, _constNr);

        public double Value
        {
            get => Mpllib.DataConstantGetValue(_hModel, _constNr);
            set => Mpllib.DataConstantSetValue(_hModel, _constNr, value);
        }

        public override string ToString()
        {
            // Produces text such as "x = 5".
            return Name + " = " + Value.ToString();
        }

    }

    public class DataConstants : IEnumerable
    {

        //    ***        VARIABLES         ***
        //-------------------------------------------

        //fields
        Model _model;
        nint _hModel;
        /// <summary>
        /// Created only for non-MPL models and used only by Add(name).
        /// </summary>
        List<DataConstant> _list;

        //    ***     CONSTRUCTOR AND DESTRUCTOR     ***
        //---------------------------------------------
        public DataConstants(Model model)
        {
            _model = model;
            _hModel = model.hModel;

            if (model.lang != LanguageType.MPL)
                _list = new List<DataConstant>();

        }

        //    ***        METHODS AND PROPERTIES         ***
        //--------------------------------------------

        public int Count => Mpllib.ModelGetSymbolTypeCount(_hModel, (int)SymbolType.DataConst);

        private string _getDataAttrArg(string dataAttr)
        {
            // An empty attribute adds nothing to the error text.
            return dataAttr.Length <= 0 ? "" : ", dataAttr='" + dataAttr + "'";
        }

        private string _getDataExprArg(string dataExpr)
        {
            // Expressions longer than 40 characters are cut to 40 plus "...".
            return ", dataExpr='" + (dataExpr.Length <= 40 ? dataExpr : dataExpr.Substring(0, 40) + "...") + "'";
        }


        public DataConstant Add(string dataName, double dataValue)
        {
            switch (_model.lang)
            {
                case LanguageType.MPL:
                    int constNr = Mpllib.ModelAddDataConstant(_hModel, dataName, dataValue);
                    // A constant number of 0 means the library refused the constant; the call text
                    // is built for the error handler and null is returned.
                    if (constNr == 0)
                    {
                        string sCall = "DataConstants.Add('" + dataName + "', value=" + dataValue + ")";
                        _model._handleModelAddError(sCall, "Could not add Data Constant");
                        return null;
                    }
                    
                    return new DataConstant(constNr, _model);
                    
                default: return null;
            }
        }

        public DataConstant Add(string dataName, int dataValue)
        {
            // Widens the integer to double and reuses the numeric overload.
            return this.Add(dataName, Convert.ToDouble(dataValue));
        }

        public DataConstant Add(string dataName)
        {
            switch (_model.lang)
            {
                case LanguageType.MPL:
                    // MPL constants added without a value start at 0.
                    return this.Add(dataName, 0d);
                default:
                    // A non-MPL constant is numbered by its 1-based position in the list.
                    var sym = new DataConstant(_list.Count + 1, _model);
                    // The list sets the next number, so a second call yields number 2 even if both
                    // calls use the same name.
                    _list.Add(sym);
                    return sym;
            }
        }
        public DataConstant Add(string dataName, string dataExpr, string dataAttr)
        {
            switch (_model.lang)
            {
                case LanguageType.MPL:
                    // Same 0-means-failure convention as the numeric overload.
                    int constNr = Mpllib.ModelAddDataConstantEx(_hModel, dataName, dataExpr, dataAttr);
                    if (constNr == 0)
                    {
                        string sCall = "DataConstants.Add('" + dataName +"'" +_getDataExprArg(dataExpr) +_getDataAttrArg(dataAttr)+ ")";
                        _model._handleModelAddError(sCall);
                        return null;
                    }
                    return new DataConstant(constNr, _model);
                    
                default: return null;
            }
        }
        public DataConstant Add(string dataName, string dataExpr)
        {
            return this.Add(dataName, dataExpr, "");
        }

        public int Locate(string dataName)
        {
            var n = Mpllib.ModelGetTypeNrBySymbolNameType(_model.hModel, dataName, (int)SymbolType.DataConst);
            // Non-positive results collapse to 0, meaning not found.
            return n <= 0 ? 0 : n;
        }

        // By element number:
        public DataConstant this[int dataNumber]
        {
            get
            {
                // Valid numbers run from 1 to the library's count.
                Utils._validateCollectIndexIntRange(dataNumber, "DataConstants", 1, Count);
                return new DataConstant(dataNumber, _model);
            }
        }
        // By element name:
        public DataConstant this[string dataName]
        {
            get
            {
                var nTypeNr = Mpllib.ModelGetTypeNrBySymbolNameType(_model.hModel, dataName, (int)SymbolType.DataConst);
                // The lookup result is checked before the wrapper is built.
                Utils._validateCollectIndexStrName(dataName, "DataConstants", "data constant", nTypeNr > 0);
                return new DataConstant(nTypeNr, _model);
            }
        }

        //   ***           ENUMERATORS           ***
        //-------------------------------------------

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Constants are numbered 1 to Count, and a new wrapper is built at each step.
            for (int i = 0; i < Count; i++)  
                yield return new DataConstant(i + 1, _model);
        }


        //   ***          TO-STRING METHOD         ***
        //------------------------------------------

        public override string ToString()
        {
            if (Count == 0) return "No Data Constants defined";

            StringBuilder sb = new StringBuilder();

            foreach (DataConstant dc in this)
            {
                sb.Append(dc.ToString() + "\r\n");
            }

            // Removes the separator after the last line.
            return sb.ToString(0, sb.Length - 2);
        }
    }

    #endregion
}
