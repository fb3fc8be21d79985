using System;
using System.Text;
using System.Collections;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// Exposes every variable of the model by 1-based number or by name. Each access asks the
    /// native library again, so results follow the current state of the model.
    /// </summary>
    public class Variables : IEnumerable
    {
        private Model _model;
        private IntPtr _hModel;
        // constructor
        public Variables(Model model)
        {
            _model = model;
            _hModel = model.hModel;
        }
        // properties
        public int BinaryCount { get { return Mpllib.MatrixGetVarBinaryCount(_hModel); } }
        public int Count { get { return Mpllib.MatrixGetVariableCount(_hModel); } }
        public int FreeCount { get { return Mpllib.MatrixGetVarFreeCount(_hModel); } }
        public int InitCount { get { return Mpllib.MatrixGetVarInitCount(_hModel); } }
        public int IntegerCount { get { return Mpllib.MatrixGetVarIntegerCount(_hModel); } }
        public int LowerBoundCount { get { return Mpllib.MatrixGetVarLowerCount(_hModel); } }
        public int NonlinearCount { get { return Mpllib.MatrixGetVarNonlinearCount(_hModel); } }
        public int ObjectCount { get { return Mpllib.MatrixGetVarObjectCount(_hModel); } }
        public int PriorityCount { get { return Mpllib.MatrixGetVarPriorityCount(_hModel); } }
        public int SemiContCount { get { return Mpllib.MatrixGetVarSemiContCount(_hModel); } }
        public int SosCount { get { return Mpllib.MatrixGetVarSosCount(_hModel); } }
        public int StageCount { get { return Mpllib.MatrixGetVarStageCount(_hModel); } }
        public int UpperBoundCount { get { return Mpllib.MatrixGetVarUpperCount(_hModel); } }
        public int UsedCount { get { return Mpllib.MatrixGetVarUsedCount(_hModel); } }
        // locate method
        public int Locate(string varName)
        {
            // check if varName is plain variable name and get symbol nr directly
            int varNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, varName, (int)SymbolType.PlainVar);
            if (varNr <= 0) // not plain variable name
            {
                // retrieve ordinary variable symbol nr
                varNr = Mpllib.VariableLocateName(_hModel, varName);
            }
            // output variable symbol nr
            return varNr > 0 ? varNr : 0;
        }
        // indexer
        public Variable this[int varNumber]
        {
            // Numbers run from 1 to Count, and anything outside that range is rejected before a
            // Variable is built.
            get
            {
                // check if varNumber is valid
                Utils._validateCollectIndexIntRange(varNumber, "Variables", 1, Count);
                return new Variable(varNumber, _model);
            }
        }
        public Variable this[string varName]
        {
            // Same two-step lookup as Locate. An unknown name is reported through the validator
            // instead of returning variable 0.
            get
            {
                // check if varName is plain variable name and get symbol nr directly
                int varNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, varName, (int)SymbolType.PlainVar);
                if (varNr <= 0) // not plain variable name
                {
                    // retrieve ordinary variable symbol nr
                    varNr = Mpllib.VariableLocateName(_hModel, varName);
                }
                // check if varName is valid collect name of Variable
                Utils._validateCollectIndexStrName(varName, "Variables", "variable", varNr > 0);
                return new Variable(varNr, _model);
            }
        }
        // IEnumerable implementation
        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Variable numbers are 1-based, so position i yields variable i + 1.
            for (int i = 0; i < Count; i++)
            {
                yield return new Variable(i + 1, _model);
            }
        }
        // ToString introspection method
        public override string ToString()
        {
            // This guard is required: with no items the builder is empty and Length - 2 below
            // would be negative.
            if (Count == 0)
                return "No Variables defined";
            StringBuilder strBuilder = new StringBuilder();
            // add all variables
            foreach (Variable variable in this)
            {
                strBuilder.Append(variable.ToString() + "\r\n");
            }
            // Drops the trailing "\r\n" of the last line, so there is no separator after the final
            // variable.
            return strBuilder.ToString(0, strBuilder.Length - 2);
        }
    }

    /// <summary>
    /// Views only the variables whose activity is nonzero within the model's ZeroTol. Positions are
    /// 1-based ranks among those variables, not model variable numbers.
    /// </summary>
    public class NonzeroVariables : IEnumerable
    {
        private Model _model;
        private IntPtr _hModel;
        // constructor
        public NonzeroVariables(Model model)
        {
            _model = model;
            _hModel = model.hModel;
        }
        // properties
        public int Count
        {
            // Rescans all variables on every read. Callers that read Count in a loop pay for one
            // full scan per read.
            get
            {
                int num = 0;
                int varCount = Mpllib.MatrixGetVariableCount(_hModel);
                for (int varNr = 0; varNr < varCount; varNr++)
                {
                    // check if activity is non-zero
                    double act = Mpllib.VariableGetActivity(_hModel, varNr + 1);
                    if (Mpllib.ValueIsNonzeroTol(act, _model.ZeroTol))
                    {
                        num = num + 1;
                    }
                }
                return num;
            }
        }
        // locate method
        public int Locate(string varName)
        {
            // check if varName is plain variable name and get symbol nr directly
            int varNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, varName, (int)SymbolType.PlainVar);
            // Same two-step name lookup as Variables.Locate.
            if (varNr <= 0) // not plain variable name
            {
                // retrieve ordinary variable symbol nr
                varNr = Mpllib.VariableLocateName(_hModel, varName);
            }
            // An unknown name returns 0, like a known variable whose activity is zero within
            // tolerance.
            if (varNr <= 0)
            {
                return 0;
            }
            double act = Mpllib.VariableGetActivity(_hModel, varNr);
            if (!Mpllib.ValueIsNonzeroTol(act, _model.ZeroTol))
            {
                return 0;
            }
            // Counts the nonzero variables from 1 up to and including varNr, which gives its rank.
            // Example: if variables 2, 5 and 7 are nonzero, locating variable 5 returns 2.
            int num = 0;
            for (int i = 0; i < varNr; i++)
            {
                act = Mpllib.VariableGetActivity(_hModel, i + 1);
                if (Mpllib.ValueIsNonzeroTol(act, _model.ZeroTol))
                {
                    num = num + 1;
                }
            }
            return num;
        }
        // indexer
        public Variable this[int varNumber]
        {
            // Walks the model in order until the varNumber-th nonzero variable is reached. Zero,
            // negative or too-large numbers fall through to the error below.
            get
            {
                int num = 0;
                int varCount = Mpllib.MatrixGetVariableCount(_hModel);
                for (int i = 0; i < varCount; i++)
                {
                    // check if activity is non-zero
                    double act = Mpllib.VariableGetActivity(_hModel, i + 1);
                    if (Mpllib.ValueIsNonzeroTol(act, _model.ZeroTol))
                    {
                        num = num + 1;
                        if (num == varNumber)
                        {
                            return new Variable(i + 1, _model);
                        }
                    }
                }
                // Reports the valid range as 1..num, where num is the total nonzero count found by
                // the full scan.
                Utils._invalidCollectIndexIntRange(varNumber, "NonzeroVariables", 1, num);
                return null;
            }
        }
        public Variable this[string varName]
        {
            // A name must first resolve to a variable, and that variable must then also be
            // nonzero. The two cases raise different errors.
            get
            {
                // check if varName is plain variable name and get symbol nr directly
                int varNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, varName, (int)SymbolType.PlainVar);
                if (varNr <= 0) // not plain variable name
                {
                    // retrieve ordinary variable symbol nr
                    varNr = Mpllib.VariableLocateName(_hModel, varName);
                }
                // check if varName is valid collect name of Variable
                Utils._validateCollectIndexStrName(varName, "NonzeroVariables", "variable", varNr > 0);
                // check if activity is non-zero
                double act = Mpllib.VariableGetActivity(_hModel, varNr);
                if (Mpllib.ValueIsNonzeroTol(act, _model.ZeroTol))
                {
                    return new Variable(varNr, _model);
                }
                Utils._invalidCollectIndexStrName(varName, "NonzeroVariables", "nonzero variable");
                return null;
            }
        }
        // IEnumerable implementation
        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The count is read once, so the loop bound stays fixed during iteration.
            int varCount = Mpllib.MatrixGetVariableCount(_hModel);
            for (int varNr = 0; varNr < varCount; varNr++)
            {
                // check if activity is non-zero
                double act = Mpllib.VariableGetActivity(_hModel, varNr + 1);
                if (Mpllib.ValueIsNonzeroTol(act, _model.ZeroTol))
                {
                    yield return new Variable(varNr + 1, _model);
                }
            }
        }
        // ToString introspection method
        public override string ToString()
        {
            // This also guards the Length - 2 trim when no variable is nonzero. Count and the
            // enumeration each scan the model, so ToString makes two passes.
            if (Count == 0)
                return "No Nonzero Variables defined";
            StringBuilder strBuilder = new StringBuilder();
            // add all variables
            foreach (Variable variable in this)
            {
                strBuilder.Append(variable.ToString() + "\r\n");
            }
            return strBuilder.ToString(0, strBuilder.Length - 2);
        }
    } // class NonzeroVariables

    /// <summary>
    /// Holds only plain (non-vector) variable symbols. Its numbers are positions among those
    /// symbols and must be mapped to model variable numbers.
    /// </summary>
    public class PlainVariables : IEnumerable
    {
        private Model _model;
        private IntPtr _hModel;
        private LanguageType _lang;
        // constructor
        public PlainVariables(Model model)
        {
            _model = model;
            _hModel = model.hModel;
            _lang = model.lang;
        }
        // properties
        public int Count { get { return Mpllib.ModelGetSymbolTypeCount(_hModel, (int) SymbolType.PlainVar); } }
        // helper functions for Add method
        private string _getVarTypeArg(VariableType varType)
        {
            // default: return empty string
            if (varType == VariableType.Unknown)
                return "";
            // explicitly return 'varType=<Bin/Int/Cont/SemiCont/SemiInt>' argument
            return String.Format(", varType={0}", varType.ToString());
        }
        /// <summary>
        /// Shortens long expressions in error messages. Example: a 50-character varAttr shows its
        /// first 40 characters followed by "...".
        /// </summary>
        private string _getVarAttrArg(string varAttr)
        {
            return String.Format(", varExpr='{0}'",
                varAttr.Length <= 40 ? varAttr : varAttr.Substring(0, 40) + "...");
        }
        // Add method: add variable (or variable vector) to plain variables collection
        public Variable Add(string varName /* text */, string varAttr /* expression */, VariableType varType)
        {
            // Variables are only added for the MPL language. For any other language null is
            // returned and nothing is added.
            if (_lang == LanguageType.MPL)
            {
                int varNr = Mpllib.ModelAddPlainVariableEx(_hModel, varName, varAttr, (int)varType);
                // A returned number of 0 means the library rejected the variable. The failing call
                // is rebuilt as text for the model's error handler.
                if (varNr == 0)
                {
                    string inputArgs = String.Format(
                        "PlainVariables.Add('{0}'{1}{2})", varName, _getVarAttrArg(varAttr), _getVarTypeArg(varType));
                    _model._handleModelAddError(inputArgs);
                    return null;
                }
                else
                {
                    return new Variable(varNr, _model);
                }
            }
            else
            {
                return null;
            }
        }

        // Indeterminate Add method overload forms:

        // Add, varName & typeArg & attrArg are assumed to be of correct respective type
        public Variable Add(string varName /* text */, VariableType varType, string varAttr /* expression */)
        {
            // This overload only reorders the arguments.
            return Add(varName, varAttr, varType);
        }
        // Add, varName & attrArg are assumed to be of correct respective type
        public Variable Add(string varName /* text */, string varAttr /* expression */)
        {
            // Without an explicit type the variable is added as Continuous.
            return Add(varName, varAttr, VariableType.Continuous);
        }
        // Add, varName & typeArg are assumed to be of correct respective type
        public Variable Add(string varName /* text */, VariableType varType)
        {
            return Add(varName, "", varType);
        }
        // Add, varName is assumed to be a string (key) only
        public Variable Add(string varName /* text */)
        {
            // problem if AddPlainVariables with only 1 string argument,
            // since could be either name (=text) or attrExpr (=expression),
            // now assuming string argument is name (=text) only
            return Add(varName, "", VariableType.Continuous);
        }
        // Add, empty variable name and purpose using consecutive number as id
        public Variable Add()
        {
            // The default name comes from the current plain count. Example: with 3 plain variables
            // the new name is "x4".
            string varName = "x" + (Count + 1).ToString();
            return Add(varName, "", VariableType.Continuous);
        }

        // locate method
        public int Locate(string varName)
        {
            // Searches plain variable names only. Unlike the other collections, it returns the
            // library result unchanged.
            return Mpllib.PlainVariableLocateName(_hModel, varName);
        }

        // indexer
        public Variable this[int varNumber]
        {
            get
            {
                // check if varNumber is valid
                Utils._validateCollectIndexIntRange(varNumber, "PlainVariables", 1, Count);
                // Converts the plain-symbol position into the model's variable table number. That
                // mapped value is validated separately from the range check above.
                int varNr = Mpllib.ModelGetTableNrBySymbolTypeNr(_hModel, varNumber, (int)SymbolType.PlainVar);
                Utils._validateCollectIndexValueNotValid(varNumber, "PlainVariables", "varNr", varNr);
                return new Variable(varNr, _model);
            }
        }
        public Variable this[string varName]
        {
            get
            {
                // Looks only among plain variable symbols, so a vector element name is not found
                // here.
                int varNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, varName, (int) SymbolType.PlainVar);
                // check if varName is valid collect name of Variable
                Utils._validateCollectIndexStrName(varName, "PlainVariables", "variable", varNr > 0);
                return new Variable(varNr, _model);
            }
        }
        // IEnumerable implementation
        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Symbols are reached by chaining from the previous symbol number, starting at 0. The
            // walk must go in order, and each step depends on the one before.
            int symbolNr = 0;
            int tableNr;
            for (int i = 0; i < Count; i++)
            {
                symbolNr = Mpllib.SymbolGetNextSymbol(_hModel, (int) SymbolType.PlainVar, symbolNr);
                tableNr = Mpllib.SymbolGetTableTypeNr(_hModel, symbolNr);
                yield return new Variable(tableNr, _model);
            }
        }
        // ToString introspection method
        public override string ToString()
        {
            if (Count == 0)
                return "No Plain Variables defined";
            StringBuilder strBuilder = new StringBuilder();
            // add all variables
            foreach (Variable variable in this)
            {
                strBuilder.Append(variable.ToString() + "\r\n");
            }
            return strBuilder.ToString(0, strBuilder.Length - 2);
        }
    } // class PlainVariables
    
    /// <summary>
    /// A view of the variables in one variable vector, addressed through the vector handle.
    /// Iteration and name lookup move the handle's current position.
    /// </summary>
    public class VectorVariables : IEnumerable
    {
        private IntPtr _hVector;
        private Model _model;
        private IntPtr _hModel;
        private string _vectorName;
        private string _collectName;
        // constructors
        public VectorVariables(IntPtr hVector, Model model)
        {
            _hVector = hVector;
            _model = model;
            _hModel = model.hModel;
            _vectorName = Mpllib.VectorGetName(_hVector);
            // The collection name appears in error messages to identify the vector.
            _collectName = String.Format("'{0}' variable vector Variables", _vectorName);
        }
        // properties
        public int Count { get { return Mpllib.VectorGetElementCount(_hVector); } }
        // indexer
        public Variable this[int varNumber]
        {
            // Index numbers are relative to the vector. Example: a base number of 10 and varNumber
            // 3 give model variable 13.
            get
            {
                // check if varNumber is valid
                Utils._validateCollectIndexIntRange(varNumber, _collectName, 1, Count);
                // get number of variable in the vector
                int varNr = Mpllib.VectorGetBaseNr(_hVector) + varNumber;
                // return variable from its index in the model
                return new Variable(varNr, _model);
            }
        }
        /// <summary>
        /// This is a linear search from the first position that compares exact names. It leaves the
        /// vector positioned at the match, or at the end if nothing matches.
        /// </summary>
        public Variable this[string varName]
        {
            get
            {
                // search var name in vector
                bool isMore = Mpllib.VectorMoveFirstPos(_hVector);
                while (isMore)
                {
                    // get variable number in the model
                    int varNr = Mpllib.VarVectorGetVariableNr(_hVector);
                    // compare variable name
                    if (varName == Mpllib.VariableGetName(_hModel, varNr))
                    {
                        // return the variable if found
                        return new Variable(varNr, _model);
                    }
                    isMore = Mpllib.VectorMoveNextPos(_hVector);
                }
                Utils._invalidCollectIndexStrName(varName, _collectName, "variable");
                return null;
            }
        }
        // IEnumerable implementation
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Restarting at the first position means any earlier cursor position on this handle is
            // lost.
            bool isMore = Mpllib.VectorMoveFirstPos(_hVector);
            while (isMore)
            {
                var varNr = Mpllib.VarVectorGetVariableNr(_hVector);
                yield return new Variable(varNr, _model);
                isMore = Mpllib.VectorMoveNextPos(_hVector);
            }
        }
        // ToString introspection method
        public override string ToString()
        {
            if (Count == 0)
                return "No Variables defined";
            var strBuilder = new StringBuilder();
            // add all variables
            foreach (Variable variable in this)
            {
                strBuilder.Append(variable.ToString() + "\r\n");
            }
            return strBuilder.ToString(0, strBuilder.Length - 2);
        }
    } // class VectorVariables

    /// <summary>
    /// The nonzero variables of one vector, using the zero tolerance given at construction, not the
    /// model's tolerance.
    /// </summary>
    public class VectorNonzeroVariables : IEnumerable
    {
        private IntPtr _hVector;
        private Model _model;
        private IntPtr _hModel;
        private string _vectorName;
        private string _collectName;
        private double _zeroTol;
        // constructors
        public VectorNonzeroVariables(IntPtr hVector, Model model, double zeroTol)
        {
            _hVector = hVector;
            _model = model;
            _hModel = model.hModel;
            _vectorName = Mpllib.VectorGetName(_hVector);
            _collectName = String.Format("'{0}' variable vector NonzeroVariables", _vectorName);
            _zeroTol = zeroTol;
        }
        // properties
        public int Count { get { return Mpllib.VarVectorGetNonzeroCountTol(_hVector, _zeroTol); } }
        // indexer
        public Variable this[int varNumber]
        {
            // Ranks are 1-based among nonzero elements in the vector's position order. Zero or
            // out-of-range numbers end in the range error below.
            get
            {
                // Count number of nonzero variables in vector,
                // locate the matching number of nonzero variable
                int num = 0;
                // search in vector
                bool isMore = Mpllib.VectorMoveFirstPos(_hVector);
                while (isMore)
                {
                    // get variable number in the vector
                    int varNr = Mpllib.VarVectorGetVariableNr(_hVector);
                    // check if activity is non-zero
                    double act = Mpllib.VariableGetActivity(_hModel, varNr);
                    if (Mpllib.ValueIsNonzeroTol(act, _zeroTol))
                    {
                        // check if nonzero variable is located
                        num++;
                        if (num == varNumber)
                        {
                            // return the nonzero variable if found
                            return new Variable(varNr, _model);
                        }
                    }
                    isMore = Mpllib.VectorMoveNextPos(_hVector);
                }
                // The reported range ends at the number of nonzero elements actually found.
                Utils._invalidCollectIndexIntRange(varNumber, _collectName, 1, num);
                return null;
            }
        }
        /// <summary>
        /// The first element with a matching name decides the result.
        /// </summary>
        public Variable this[string varName]
        {
            get
            {
                // search var name in vector
                bool isMore = Mpllib.VectorMoveFirstPos(_hVector);
                while (isMore)
                {
                    // get variable number in the model
                    int varNr = Mpllib.VarVectorGetVariableNr(_hVector);
                    // compare variable name
                    if (varName == Mpllib.VariableGetName(_hModel, varNr))
                    {
                        // check if activity is non-zero
                        double act = Mpllib.VariableGetActivity(_hModel, varNr);
                        // If the matching element is zero, the search stops and falls through to
                        // the not-found error, not to a later element.
                        if (!Mpllib.ValueIsNonzeroTol(act, _zeroTol))
                            break; // not valid nonzero return variable
                        // return the variable if found
                        return new Variable(varNr, _model);
                    }
                    isMore = Mpllib.VectorMoveNextPos(_hVector);
                }
                Utils._invalidCollectIndexStrName(varName, _collectName, "nonzero variable");
                return null;
            }
        }
        // IEnumerable implementation
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The Count property uses the library's own tolerance count, while this loop tests
            // each activity here. Both use _zeroTol.
            bool isMore = Mpllib.VectorMoveFirstPos(_hVector);
            while (isMore)
            {
                int varNr = Mpllib.VarVectorGetVariableNr(_hVector);
                // check if activity is non-zero
                double act = Mpllib.VariableGetActivity(_hModel, varNr);
                if (Mpllib.ValueIsNonzeroTol(act, _zeroTol))
                {
                    yield return new Variable(varNr, _model);
                }
                isMore = Mpllib.VectorMoveNextPos(_hVector);
            }
        }
        // ToString introspection method
        public override string ToString()
        {
            if (Count == 0)
                return "No Nonzero Variables defined";
            var strBuilder = new StringBuilder();
            // add all variables
            foreach (Variable variable in this)
            {
                strBuilder.Append(variable.ToString() + "\r\n");
            }
            return strBuilder.ToString(0, strBuilder.Length - 2);
        }
    } // class VectorNonzeroVariables
    
    /// <summary>
    /// A model variable vector. It owns a native vector handle that is obtained at construction and
    /// released by Clear or the finalizer.
    /// </summary>
    public class VariableVector : Vector, IEnumerable
    {
        // constructor 1
        public VariableVector(int vectorNr, Model model) : base(vectorNr, model)
        {
            // Only MPL models get a handle. For other languages the handle stays zero.
            if (_lang == LanguageType.MPL)
            {
                _hVector = Mpllib.VarVectorGetHandle(_hModel, _vectorNr);
            }
            else
            {
                _hVector = IntPtr.Zero;
            }
        }
        // constructor 2 -- model data NOT connected: not added to model
        public VariableVector(int vectorNr, Model model, string name, string declaration) : this(vectorNr, model)
        {
            _name = name;
            _declaration = declaration;
        }
        // destructor -- to free the vector handle
        ~VariableVector()
        {
            Mpllib.VarVectorFreeHandle(_hVector);
            _hVector = IntPtr.Zero;
        }
        // properties
        public VectorNonzeroVariables NonzeroVariables
        {
            // NonzeroVariables and Nonzeros each build a new view over the same handle, with the
            // vector's zero tolerance.
            get { return _view(new VectorNonzeroVariables(_hVector, _model, _zeroTol)); }
        }
        public VectorNonzeroVariables Nonzeros
        {
            get { return _view(new VectorNonzeroVariables(_hVector, _model, _zeroTol)); }
        }
        public VectorVariables Variables
        {
            get { return _view(new VectorVariables(_hVector, _model)); }
        }
        public int Count { get { return Mpllib.VectorGetElementCount(_hVector); } }
        public string Declaration { get { return base.Declaration; } }
        /// <summary>
        /// The bound, coefficient, init, priority and stage setters apply one value to every
        /// element in a single library call. They are write-only.
        /// </summary>
        public double InitValue
        {
            set
            {
                Mpllib.VarVectorSetInitValue(_hVector, value);
            }
        }
        public double LowerBound
        {
            set
            {
                Mpllib.VarVectorSetLowerBound(_hVector, value);
            }
        }
        public string Name { get { return base.Name; } }
        /// <summary>
        /// This count uses the library's default tolerance, unlike NonzeroVariables.Count, which
        /// passes _zeroTol.
        /// </summary>
        public int NonzeroCount { get { return Mpllib.VarVectorGetNonzeroCount(_hVector); } }
        public double ObjectCoeff
        {
            set
            {
                Mpllib.VarVectorSetObjectCoeff(_hVector, value);
            }
        }
        public int PriorityValue
        {
            set
            {
                Mpllib.VarVectorSetPriorityValue(_hVector, value);
            }
        }
        public int StageNr
        {
            set
            {
                Mpllib.VarVectorSetStageNr(_hVector, value);
            }
        }
        public VariableType Type
        {
            set
            {
                // The type is set element by element through enumeration, so it moves the vector's
                // current position.
                foreach (Variable variable in this)
                {
                    variable.Type = value;
                }
            }
        }
        public double UpperBound
        {
            set
            {
                Mpllib.VarVectorSetUpperBound(_hVector, value);
            }
        }
        // Clear method
        public void Clear()
        {
            // After Clear the handle is zero, and the views and properties then operate on that
            // zero handle.
            Mpllib.VarVectorFreeHandle(_hVector);
            _hVector = IntPtr.Zero;
        }
        // indexers -- hide Vector indexer
        public new Variable this[params object[] args]
        {
            // base[args] positions the vector, and the variable number is then read at that
            // position. These two steps must stay in this order with nothing in between.
            get
            {
                // check vector position is valid
                bool isValid = base[args];
                if (!isValid)
                    throw new VectorNotValidPosException(String.Join(",", args), "Variable", Name);
                // get variable number in the vector
                int varNr = Mpllib.VarVectorGetVariableNr(_hVector);
                // A valid position can still hold no variable. A number below 1 is treated as an
                // invalid position.
                if (varNr < 1)
                    throw new VectorNotValidPosException(String.Join(",", args), "Variable", Name);
                // return variable
                return new Variable(varNr, _model);
            }
        }
        // IEnumerable implementation
        IEnumerator IEnumerable.GetEnumerator()
        {
            bool isMore = Mpllib.VectorMoveFirstPos(_hVector);
            while (isMore)
            {
                // get variable number in the vector
                int varNr = Mpllib.VarVectorGetVariableNr(_hVector);
                // Positions without a variable, where the number is below 1, are skipped instead
                // of yielding variable 0.
                if (varNr >= 1)
                {
                    yield return new Variable(varNr, _model);
                }
                // skip empty positions
                isMore = Mpllib.VectorMoveNextPos(_hVector);
            }
        }
        // ToString introspection method
        public override string ToString()
        {
            var strBuilder = new StringBuilder();
            var varStrBuilder = new StringBuilder();
            strBuilder.Append(Declaration + ":" + "\r\n");
            // Once a solution exists, only nonzero elements are listed. Otherwise every element is
            // listed.
            if (_model.Solution.IsAvailable)
            {
                foreach (Variable variable in this.Nonzeros)
                {
                    varStrBuilder.Append(variable.ToString() + "\r\n");
                }
            }
            else
            {
                foreach (Variable variable in this)
                {
                    varStrBuilder.Append(variable.ToString() + "\r\n");
                }
            }
            // With no listed elements only the declaration line is returned. Otherwise the final
            // "\r\n" is trimmed.
            if (varStrBuilder.Length > 1)
            {
                strBuilder.Append(varStrBuilder.ToString(0, varStrBuilder.Length - 2));
            }
            return strBuilder.ToString();
        }
    } // class VariableVector
}
