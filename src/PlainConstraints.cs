using System;
using System.Collections;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// Collection of plain constraints
    /// </summary>
    /// <remarks>
    /// PlainVariables and PlainConstraints are different from ordinary Variables and Constraints in that:
    /// <list type="bullet">
    /// <item><description> they always have an extra integer index, even when they are just a simple scalar.</description></item>
    /// <item><description> they are considered added the moment they are defined.</description></item>
    /// </list>
    /// An example how to use to use PlainVariables and PlainConstraintse:
    /// <code>
    /// var toyA = new PlainVariable(NonNegative, null);<br/>
    /// var toyB = new PlainVariable(NonNegative, "Soldiers, Trains");<br/>
    ///
    /// var resLabour = new PlainConstraint("Labour hours available", "toyA.LowerBound = 40hrs/toyA.ProdRate + 80hrs/toyB.ProdRate");<br/>
    /// var resTimber = new PlainConstraint("Timber units available(not to exceed)", "toyA.LowerBound + toyB.LowerBound &lt;= 100");<br/>
    /// var limMarket = new PlainConstraint("Demand limit for trains(minimum)", "toyB.LowerBound &gt;= 10");<br/>
    /// </code>
    /// It should be noted that the propties "toyA.LowerBound" and toyB.LowerBound" are not ordinary properties. They are Excel functions and 
    /// they have a set- and get-function that is asociated with an index, like a normal collection. Therefor toyA.Count is not allowed but toyA.Count(i) is allowed.
    /// </remarks>
    public class PlainConstraints : IEnumerable
    {
        //OptiMax:public
        public PlainConstraints(Model model)
        {
            _model = model;
            _hModel = model.hModel;
            _lang = model.lang;
        }
        
        //OptiMax:private
        private Model _model;
        private IntPtr _hModel;
        private LanguageType _lang;

        /// <summary>
        /// Count of plain constrains in th model
        /// </summary>
        //OptiMax:public
        public int Count
        {
            get
            {
                return Mpllib.ModelGetSymbolTypeCount(_hModel, (int)SymbolType.PlainCon);
            }
        }

        /// <summary>
        /// An empty attribute adds nothing to the error text.
        /// </summary>
        private string _getConAttrArg(string conAttr)
        {
            if (conAttr.Length <= 0) return "";
            return string.Format(", conAttr='{0}'", conAttr);
        }

        private string _getConExprArg(string conExpr)
        {
            // Long expressions are cut to 40 characters plus "..." to keep the error message
            // short.
            return string.Format(", conExpr='{0}'", conExpr.Length <= 40 ? conExpr : conExpr.Substring(0, 40) + "...");
        }

        /// <summary>
        /// Add a constraint
        /// </summary>
        /// <returns>the added constraint</returns>
        //OptiMax:public
        public Constraint Add(string conName, string conExpr, string conAttr)
        {
            // Only MPL supports plain constraints; every other language returns null without
            // raising an error.
            switch(_lang) {
                case LanguageType.MPL:
                    var conNr = Mpllib.ModelAddPlainConstraintEx(_hModel, conName, conExpr, conAttr);
                    // A native result of 0 means the add failed. The error goes to the model
                    // handler with a call summary, and the method still returns null.
                    if(conNr == 0){
                        string str = string.Format("PlainConstraints.Add('{0}'{1}{2})", conName, _getConExprArg(conExpr), _getConAttrArg(conAttr));
                        _model._handleModelAddError(str);
                        return null;
                    }
                    return new Constraint(conNr, _model);
            }
            return null;
        }

        /// <summary>
        /// Add a constraint
        /// </summary>
        /// <returns>the added constraint</returns>
        //OptiMax:public
        public Constraint Add(string conName, string conExpr)
        {
            return Add(conName, conExpr, "");
        }

        /// <summary>
        /// Add a constraint
        /// </summary>
        /// <returns>the added constraint</returns>
        //OptiMax:public
        public Constraint Add(string conName)
        {
            return Add(conName, "", "");
        }
        
        /// <summary>
        /// Add a constraint
        /// </summary>
        /// <returns>the added constraint</returns>
        //OptiMax:public
        public Constraint Add()
        {
            // Builds a default name from the next count, for example "c4" when 3 plain constraints
            // exist. That name can clash if "c4" is already in use.
            var conName = "c" + (Count + 1).ToString();
            return Add(conName, "", "");
        }
        
        /// <summary>
        /// Number of constraint with Name 'conName'
        /// </summary>
        //OptiMax:public
        public int Locate(string conName)
        {
            return Mpllib.PlainConstraintLocateName(_hModel, conName);

        }

        /// <summary>
        /// Get a constraint from constraint number (conNumber)
        /// </summary>
        //OptiMax:public
        public Constraint this[int conNumber]
        {
            get
            {
                Utils._validateCollectIndexIntRange(conNumber, "PlainConstraints", 1, Count);
                // The plain index is mapped to the model constraint number, which is the number
                // Constraint expects.
                var tableNr = Mpllib.ModelGetTableNrBySymbolTypeNr(_hModel, conNumber, (int)SymbolType.PlainCon);
                // Fails when the mapping yields an invalid table number, even though the index is
                // in range.
                Utils._validateCollectIndexValueNotValid(conNumber, "PlainConstraints", "conNr", tableNr);
                return new Constraint(tableNr, _model);
            }
        }

        /// <summary>
        /// Get a constraint from constraint name (conName)
        /// </summary>
        //OptiMax:public
        public Constraint this[string conName]
        {
            get
            {
                var tableNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, conName, (int)SymbolType.PlainCon);
                Utils._validateCollectIndexStrName(conName, "PlainConstraints", "constraint", tableNr > 0);
                // This lookup has no fallback to a name search, unlike Constraints.
                return new Constraint(tableNr, _model);
            }
        }

        /// <summary>
        /// Enumerator of the constraints
        /// </summary>
        /// <returns>enumerated constraints</returns>
        //OptiMax:public
        IEnumerator IEnumerable.GetEnumerator()
        {
            int symbolNr = 0;
            var count = Count;
            for (int i = 0; i < count; i++)
            {
                // symbolNr starts at 0, so the first call returns the first constraint symbol, and
                // each later call continues from the previous one.
                symbolNr = Mpllib.SymbolGetNextSymbol(_hModel, (int)SymbolType.PlainCon, symbolNr);
                // Converts the symbol to its constraint number in the model table.
                var conNr = Mpllib.SymbolGetTableTypeNr(_hModel, symbolNr);
                yield return new Constraint(conNr, _model);
            }
        }

        //OptiMax:public
        public override string ToString()
        {
            if (Count == 0) return "No Plain Constraints defined";

            var sb = new StringBuilder();
            var en = ((IEnumerable)(this)).GetEnumerator();
            while (en.MoveNext()) sb.Append(en.Current.ToString() + "\r\n");
            return sb.ToString(0, sb.Length - 2);
        }
    }
}
