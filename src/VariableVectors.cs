/*
 * Keeps a model's variable vectors so callers can add, count, find and list them, with the store
 * chosen by the model's language. Under MPL every call goes through the native model handle via
 * Mpllib, and VariableVector wrappers are built on demand from 1-based vector numbers. For any
 * other language the vectors live in a local list whose positions give those numbers. Add, Locate,
 * both indexers and enumeration share this 1-based numbering, and 0 means not found.
 */
using System;
using System.Collections.Generic;
namespace Zalrivio.OptiMax {

    public class VariableVectors : System.Collections.IEnumerable
    {
        private Model _model;
        private IntPtr _hModel;
        private LanguageType _lang;
        /// <summary>
        /// Filled only for languages other than MPL; under MPL it stays null, so each read of it
        /// sits in a non-MPL branch.
        /// </summary>
        private List<VariableVector> _list;

        public VariableVectors(Model model)
        {
            _model  = model;
            _hModel = model.hModel;
            _lang   = model.lang;
            if (_lang != LanguageType.MPL)
            {
                _list = new List<VariableVector>();
            }
        }

        /// <summary>
        /// Under MPL the count is asked of the model on each read as the number of VarVect symbols;
        /// otherwise it is the local list size.
        /// </summary>
        public int Count
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ModelGetSymbolTypeCount(_hModel,
                                    (int)SymbolType.VarVect);
                    default :
                        return _list.Count;
                }
            }
        }
        /// <summary>
        /// Strips any subscript part from a declaration: "x[i,j]" gives "x", and a declaration with
        /// no '[' is returned whole.
        /// </summary>
        private string _getVectorName(string vectDecl)
        {
            int subscPos = vectDecl.IndexOf("[");
            return (subscPos < 0) ? 
                vectDecl : vectDecl.Substring(0,subscPos);
        }

        /// <summary>
        /// Builds the varType part of the call text shown on a failed add; Unknown leaves it out,
        /// and Continuous gives ", varType=Continuous".
        /// </summary>
        private string _getVarTypeArg(VariableType varType)
        {
            if (varType == VariableType.Unknown)
            {
                return "";
            }
            else
            {
                return string.Format(", varType={0}", varType.ToString());
            }
        }
        /// <summary>
        /// Quotes the attribute for the same error text, cutting it to its first 40 characters plus
        /// "..." when longer; an empty attribute still yields ", varAttr=''".
        /// </summary>
        private string _getVarAttrArg(string varAttr)
        {
            return string.Format(", varAttr='{0}'", 
                (varAttr.Length <= 40) ? varAttr : varAttr.Substring(0,40) + "...");
        }


        //---------------------------Add--------------------------
        public VariableVector Add(string varDecl, VariableType varType)
        {
            // The shorter overloads fill in an empty attribute and the Continuous type, then all
            // funnel into the (varDecl, varAttr, varType) form below.
            string    varAttr = "";
            return    this.Add(varDecl, varAttr, varType);
        }

        public VariableVector Add(string varDecl, string varAttr)
        {
            VariableType varType = VariableType.Continuous;
            return      this.Add(varDecl, varAttr, varType);
        }

        public VariableVector Add(string varDecl)
        {
            string       varAttr = "";
            VariableType varType = VariableType.Continuous;
            return       this.Add(varDecl, varAttr, varType);
        }

        public VariableVector Add(string varDecl, 
            VariableType varType, string varAttr)
        {
            return  this.Add(varDecl, varAttr, varType);
        }

        public VariableVector Add(string varDecl, 
            string varAttr, VariableType varType)
        {
            // Under MPL the native model adds the vector and returns its number; otherwise the
            // declaration is stored locally with no check for a duplicate name.
            switch (_lang)
            {
                case LanguageType.MPL :
                    int varVectNr = Mpllib.ModelAddVariableVectorEx(_hModel, varDecl, varAttr,
                                    (int)varType);
                    if (varVectNr == 0)
                    {
                        // A returned number of 0 marks a failed add, so the call is rebuilt as
                        // text for the model's handler, e.g. VariableVectors.Add('x[i]',
                        // varAttr='', varType=Continuous).
                        string calling = string.Format("VariableVectors.Add('{0}'{1}{2})",
                            varDecl,
                            _getVarAttrArg(varAttr),
                            _getVarTypeArg(varType));
                         _model._handleModelAddError(calling);
                         // Null comes back if the error handler itself returns.
                         return null;
                   }
                    else
                    {
                        return new VariableVector(varVectNr, _model);
                   }
                default:
                    string    vectorName = this._getVectorName(varDecl);
                    // The new number is Count+1 taken before the list grows, so with two vectors
                    // stored the third becomes number 3, matching its 1-based list position.
                    VariableVector newVect =
                        new VariableVector(this.Count+1,_model,vectorName,varDecl);
                    _list.Add(newVect);
                    return newVect;
                 }
        }

        //---------------------------Locate--------------------------
        public int Locate(string varVectName)
        {
            int    symbolItemNr;
            // Returns the 1-based vector number, or 0 when the name is not found; under MPL any
            // non-positive native result is folded to 0.
            switch (_lang)
            {
                case LanguageType.MPL :
                    symbolItemNr = 
                        Mpllib.ModelGetTypeNrBySymbolNameType(_hModel,
                            varVectName, (int)SymbolType.VarVect);
                    if (symbolItemNr <= 0) return 0; 
                    return symbolItemNr;
                default :
                    for (int i = 0; i < this.Count; i++)
                    {
                        // Names compare case-insensitively through ToUpper, and the first match
                        // wins.
                        if (_list[i].Name.ToUpper() == varVectName.ToUpper())
                        {
                            return (i+1);
                        }
                    }
                    return 0;
            }
        }
        //---------------------------Item Number--------------------------
        public VariableVector this[int varVectNumber]
        {
            get
            {
                // Rejects numbers outside 1 to Count before either branch reads them.
                Utils._validateCollectIndexIntRange
                    (varVectNumber, "VariableVectors",1,this.Count);

                switch (_lang)
                {
                    case LanguageType.MPL:
                        // A fresh wrapper is built on every read, so two reads give distinct
                        // objects for one vector; the local branch hands back the stored instance.
                        return new VariableVector(
                            varVectNumber, _model);
                    default :
                        return _list[varVectNumber-1];
                }
            }
        }

        //---------------------------Item Name--------------------------
        public VariableVector this[string varVectName]
        {
            get
            {
                VariableVector varVect = null;
                switch (_lang)
                {
                    case LanguageType.MPL:
                        // An unknown name fails validation under MPL, while the local branch below
                        // finds no match and returns null.
                        int varVectNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, varVectName, 
                            (int)SymbolType.VarVect);
                        Utils._validateCollectIndexStrName
                            (varVectName, "VariableVectors", "variable vector", varVectNr > 0);
                        varVect= new VariableVector(varVectNr, _model);
                        break;
                    default :
                        for (int i = 0; i < this.Count; i++)
                        {
                            if (_list[i].Name.ToUpper() 
                                      == varVectName.ToUpper())
                            {
                                varVect = _list[i];
                                break;
                            }
                        }
                        break;
                }
                return varVect;
            }
        }
        //---------------------------Enumerator--------------------------
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            
            if (_lang == LanguageType.MPL)
            {
                // Walks the VarVect symbols as a chain, passing the previous symbol number to get
                // the next, starting from 0, for at most Count steps.
                int symbolNr = 0;
                int vectCount = this.Count;
                for (int i = 0; i < vectCount; i++)
                {
                    symbolNr = Mpllib.SymbolGetNextSymbol(_hModel, (int)SymbolType.VarVect, symbolNr);
                    // A non-positive symbol number yields nothing for that step.
                    if (symbolNr <= 0) continue;
                    // Converts the symbol number into the vector's own number before wrapping it.
                    int varVectNr = Mpllib.SymbolGetTableTypeNr(_hModel, symbolNr);
                    yield return new VariableVector(varVectNr, _model);
                }
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    yield return _list[i];
                }
            }
        }
        public override string ToString()
        {
            if (this.Count == 0) return "No Variable Vectors defined";
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (VariableVector varVect in this)
            {
                result.Append(varVect.Declaration + "\r\n");
            }
            // Drops the trailing "\r\n" so the declarations are joined without a final line break.
            return result.ToString(0, result.Length - 2);
        }
   }
}
