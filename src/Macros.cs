using System;
using System.Collections.Generic;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// A list of macro names used by a model.
    /// </summary>
    public class Macros : System.Collections.IEnumerable
    {
        private Model _model;
        private IntPtr _hModel;
        private LanguageType _lang;

        /// <summary>
        /// Creates a macros list object on a model object.
        /// </summary>
        public Macros(Model model)
        {
            _model = model;
            _hModel = model.hModel;
            _lang = model.lang;
        }

        /// <summary>
        /// The number of macros in the list.
        /// </summary>
        public int Count
        {
            get { return Mpllib.ModelGetSymbolTypeCount(_hModel, (int)SymbolType.Macro); }
        }

        /// <summary>
        /// Shortens a macro expression for error messages: past 40 characters it keeps the first 40
        /// and appends "...", so a 100-character expression shows as 43 characters.
        /// </summary>
        private string _getMacroExprArg(string macroExpr)
        {
            const int maxParamStrLen = 40;
            return string.Format(", macroExpr='{0}'",
                macroExpr.Length <= maxParamStrLen ? macroExpr : macroExpr.Substring(0, maxParamStrLen) + "...");
        }

        /// <summary>
        /// Adds a named macro with the specified macro expression.
        /// </summary>
        public Macro Add(string macroName, string macroExpr)
        {
            int macroNr;
            // Only MPL models can take macros; for any other language Add returns null without
            // calling the engine.
            switch (_lang)
            {
                case LanguageType.MPL:
                    macroNr = Mpllib.ModelAddMacro(_hModel, macroName, macroExpr);
                    // The engine returns 0 when it could not add the macro; the model's error
                    // handler gets the call text, and null comes back if it does not throw.
                    if (macroNr == 0)
                    {
                        // _getMacroExprArg already starts with ", ", so the text reads like
                        // Macros.Add('m', , macroExpr='...').
                        string methodCall = string.Format("Macros.Add('{0}', {1})", macroName, _getMacroExprArg(macroExpr));
                        _model._handleModelAddError(methodCall);
                        return null;
                    }
                    return new Macro(macroNr, _model);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the 1-based index of the specified macro in the macro list of the model, or 0 iff no match is found.
        /// </summary>
        public int Locate(string macroName)
        {
            int macroNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, macroName, (int)SymbolType.Macro);
            // Any nonpositive engine result counts as not found, so callers only ever see 0 or a
            // 1-based number.
            if (macroNr <= 0)
            {
                return 0;
            }
            return macroNr; // = index as 1-based list
        }

        /// <summary>
        /// Indexer that returns the specified macro in the macro list of the model.
        /// </summary>
        public Macro this[int macroNumber]
        {
            get
            {
                // Macro numbers are 1-based, so valid values run from 1 to Count; the range check
                // runs before any Macro is built.
                Utils._validateCollectIndexIntRange(macroNumber, "Macros", 1, Count);
                return new Macro(macroNumber, _model);
            }
        }

        /// <summary>
        /// Indexer that returns the specified macro in the macro list of the model.
        /// </summary>
        public Macro this[string macroName]
        {
            get
            {
                int macroNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, macroName, (int)SymbolType.Macro);
                // A name the engine does not know gives a nonpositive number, which the validation
                // call receives as a failed match.
                Utils._validateCollectIndexStrName(macroName, "Macros", "macro", macroNr > 0);
                return new Macro(macroNr, _model);
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the list.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Count is read from the engine on each pass, so macros added during enumeration
            // extend the loop; yielded numbers are i + 1 because macros are 1-based.
            for (int i = 0; i < Count; i++)
            {
                yield return new Macro(i + 1, _model);
            }
        }

        /// <summary>
        /// A string with the names of the macros.
        /// </summary>
        public override string ToString()
        {
            // The empty case returns early because the trim below assumes at least one trailing
            // "\r\n".
            if (Count == 0)
            {
                return "No Macros defined";
            }
            StringBuilder sb = new StringBuilder();
            foreach (Macro macro in this)
            {
                sb.Append(macro.ToString() + "\r\n");
            }
            // Drops the final "\r\n", so three macros give three lines with no trailing newline.
            return sb.ToString(0, sb.Length - 2);
        }
    }
}
