/*
 * Exposes a model's constraint vectors by forwarding each read and write to the native Mpllib
 * library, with three layers: a model-wide collection, one vector, and a filtered view of one
 * vector's nonzero constraints. For MPL models the library's symbol table is the source of truth.
 * For other languages the collection keeps its own list of vectors built from declaration text.
 * Vector iteration moves a cursor stored in the native vector handle (VectorMoveFirstPos,
 * VectorMoveNextPos, then ConVectorGetConstraintNr read at the current position). So indexers and
 * enumerators on the same handle reposition each other's cursor, and nesting them over one vector
 * interleaves their positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// Filtered view over one vector's constraints, keeping those whose activity counts as nonzero
    /// under the given tolerance; it borrows the vector handle and never frees it.
    /// </summary>
    public class VectorNonzeroConstraints : IEnumerable
    {
        //    ***     CONSTRUCTOR AND DESTRUCTOR     ***
        //---------------------------------------------

        nint _hVector;
        Model _model;
        /// <summary>
        /// Cached model handle used for activity and name lookups by constraint number.
        /// </summary>
        nint _hModel;
        /// <summary>
        /// Tolerance handed to ValueIsNonzeroTol and ConVectorGetNonzeroCountTol when deciding
        /// which constraints count as nonzero.
        /// </summary>
        double _zeroTol;
        string _vectName;
        /// <summary>
        /// Label passed to the index-error helpers.
        /// </summary>
        string _collectName;

        public VectorNonzeroConstraints(nint hVector, Model model, double zeroTol)
        {
            _hVector = hVector;
            _model = model;
            _hModel = model.hModel;
            _zeroTol = zeroTol;

            // The vector name is read once here, so the error label reflects the name at
            // construction time.
            _vectName = Mpllib.VectorGetName(_hVector);
            _collectName = string.Format("'{0}' constraint vector NonzeroConstraints", _vectName);
        }


        //   ***       PUBLIC PROPERTIES        ***
        //--------------------------------------------

        public int Count => Mpllib.ConVectorGetNonzeroCountTol(_hVector, _zeroTol);


        //   ***          INDEXERS          ***
        //---------------------------

        // by user-visible index:
        public Constraint this[int conNumber]
        {
            get
            {

                // j counts nonzero constraints seen so far and conNumber is 1-based; if only
                // positions 2 and 5 of the vector are nonzero, conNumber 2 returns the constraint
                // at position 5.
                int j = 0;
                // Restarts the handle's shared cursor, so any enumeration in progress over the
                // same handle loses its place.
                for (bool bValid = Mpllib.VectorMoveFirstPos(_hVector); bValid; bValid = Mpllib.VectorMoveNextPos(_hVector))
                {
                    var i = Mpllib.ConVectorGetConstraintNr(_hVector);
                    var dValue = Mpllib.ConstraintGetActivity(_hModel, i);
                    if (Mpllib.ValueIsNonzeroTol(dValue, _zeroTol))
                    {
                        ++j;
                        if (j == conNumber)
                            return new Constraint(i, _model);
                    }
                }

                // When the loop ends without a match, j holds the total nonzero count, so the
                // reported valid range is 1 to j.
                Utils._invalidCollectIndexIntRange(conNumber, _collectName, 1, j);
                
                // Reached only if the error helper returns instead of throwing.
                return null;
            }
        }

        public Constraint this[string conName]
        {
            get
            {
                for (bool b = Mpllib.VectorMoveFirstPos(_hVector); b; b = Mpllib.VectorMoveNextPos(_hVector))
                {
                    var conNr = Mpllib.ConVectorGetConstraintNr(_hVector);
                    // Plain string equality, so the name match is case-sensitive.
                    if (conName == Mpllib.ConstraintGetName(_hModel, conNr))
                    {
                        // We found a match on a constraint name, return it only if it's nonzero-valued:
                        var dValue = Mpllib.ConstraintGetActivity(_hModel, conNr);
                        if (Mpllib.ValueIsNonzeroTol(dValue, _zeroTol))
                            return new Constraint(conNr, _model);

                        // The first name match ends the search even when its activity is zero, so
                        // a zero-valued match falls through to the name error.
                        break;
                    }
                }

                Utils._invalidCollectIndexStrName(conName, _collectName, "nonzero constraint");
                
                return null;
            }
        }


        //   ***           ENUMERATORS           ***
        //-------------------------------------------

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Activity is read at each step of the iteration, so the yielded set reflects the
            // model's values while iterating rather than when the view was built.
            for (bool b = Mpllib.VectorMoveFirstPos(_hVector); b; b = Mpllib.VectorMoveNextPos(_hVector))
            {
                var cNr = Mpllib.ConVectorGetConstraintNr(_hVector);
                var dValue = Mpllib.ConstraintGetActivity(_hModel, cNr);
                if (Mpllib.ValueIsNonzeroTol(dValue, _zeroTol))
                    yield return new Constraint(cNr, _model);
            }
        }


        //   ***          TO-STRING METHOD         ***
        //------------------------------------------

        public override string ToString()
        {
            if (Count == 0)
                return "No Nonzero Constraints defined";

            StringBuilder sb = new StringBuilder();

            foreach (Constraint con in this)
            {
                sb.Append(con.ToString() + "\r\n");
            }

            // Drops the two-character separator after the last line.
            return sb.ToString(0, sb.Length - 2);
        }

    }

    /// <summary>
    /// Wraps one constraint vector and owns its native handle, which is released either by Clear or
    /// by the finalizer.
    /// </summary>
    public class ConstraintVector : Vector, IEnumerable
    {
        //   ***     CONSTRUCTOR AND DESTRUCTOR     ***
        //---------------------------------------------
        public ConstraintVector(int vectorNr, Model model) : base(vectorNr, model)
        {
            // Only MPL models get a native handle; other languages keep a zero handle and rely on
            // the name and declaration stored by the second constructor.
            if (_lang == LanguageType.MPL)
                _hVector = Mpllib.ConVectorGetHandle(_hModel, _vectorNr);
            else
                _hVector = IntPtr.Zero;
        }

        /// <summary>
        /// Used by the collection for non-MPL models, where the name and declaration come from the
        /// declaration text rather than the library.
        /// </summary>
        public ConstraintVector(int vectorNr, Model model, string name, string declaration)
            : this(vectorNr, model)
        {
            _name = name;
            _declaration = declaration;
        }

        ~ConstraintVector()
        {
            // Releases the native handle when the wrapper is collected; wrappers made for the same
            // vector number each hold their own handle.
            Mpllib.ConVectorFreeHandle(_hVector);
            _hVector = IntPtr.Zero;
        }

        //    ***        PROPERTIES         ***
        //--------------------------------------------

        public VectorConstraints Constraints => _view(new VectorConstraints(_hVector, _model));

        /// <summary>
        /// Each access builds a fresh view over this vector's handle and current tolerance;
        /// Nonzeros below builds the same view.
        /// </summary>
        public VectorNonzeroConstraints NonzeroConstraints => _view(new VectorNonzeroConstraints(_hVector, _model, _zeroTol));

        public VectorNonzeroConstraints Nonzeros => _view(new VectorNonzeroConstraints(_hVector, _model, _zeroTol));

        /// <summary>
        /// These members hide the base versions with new, not override. Declaration and Name go
        /// through the base's language switch, so other languages keep their stored texts.
        /// </summary>
        public int Count => Mpllib.VectorGetElementCount(_hVector);

        public string Declaration => base.Declaration;

        /// <summary>
        /// These setters have no getters and apply the value to the whole vector through the
        /// library.
        /// </summary>
        public double LowerBound
        {
            set => Mpllib.ConVectorSetLowerBound(_hVector, value);
        }

        public string Name => base.Name;

        public int NonzeroCount => Mpllib.ConVectorGetNonzeroCount(_hVector);

        public double RangeValue
        {
            set
            {
                Mpllib.ConVectorSetRangeValue(_hVector, value);
            }
        }

        public double RHSValue
        {
            set => Mpllib.ConVectorSetRHSValue(_hVector, value);
        }

        public int StageNr
        {
            set => Mpllib.ConVectorSetStageNr(_hVector, value);
        }

        /// <summary>
        /// Sets element constraints to constraint type.
        /// </summary>
        public ConstraintType Type
        {
            set
            {
                // Applies the type one constraint at a time by enumerating this vector, which
                // moves the handle's cursor.
                foreach (Constraint con in this)
                {
                    con.Type = value;
                }
            }
        }

        public double UpperBound
        {
            set => Mpllib.ConVectorSetUpperBound(_hVector, value);
        }

        public void Clear()
        {
            // After this, the handle field is zero and later library calls on this vector receive
            // that zero handle.
            Mpllib.ConVectorFreeHandle(_hVector);
            _hVector = IntPtr.Zero;
        }

        public Constraint this[params object[] args]
        {
            get
            {
                //inherit vector
                var isOK = base[args];
                if (!isOK)
                    throw new VectorNotValidPosException(String.Join(",", args), "Constraint", this.Name);

                var conNr = Mpllib.ConVectorGetConstraintNr(_hVector);

                // A number below 1 means the position holds no constraint.
                if (conNr < 1)
                    throw new VectorNotValidPosException(String.Join(",", args), "Constraint", this.Name);

                return new Constraint(conNr, _model);
            }
        }
        //   ***           ENUMERATORS           ***
        //-------------------------------------------

        IEnumerator IEnumerable.GetEnumerator()
        {
            for (bool bValid = Mpllib.VectorMoveFirstPos(_hVector); bValid; bValid = Mpllib.VectorMoveNextPos(_hVector))
            {
                int nVectorConNr;
                nVectorConNr = Mpllib.ConVectorGetConstraintNr(_hVector);
                // Positions without a constraint are skipped rather than yielded.
                if (nVectorConNr < 1) continue;
                yield return new Constraint(nVectorConNr, _model);
            }
        }

        //   ***          TO-STRING METHOD         ***
        //------------------------------------------

        public override string ToString()
        {
            if (Count == 0) return "No Constraint Elements defined";

            StringBuilder sb = new StringBuilder();

            sb.Append(Declaration + "\r\n");
            // Once a solution is available, only nonzero constraints are listed under the
            // declaration; before that, every element constraint is listed.
            if (_model.Solution.IsAvailable)
            {
                foreach (Constraint con in this.Nonzeros)
                {
                    sb.Append(con.ToString() + "\r\n");
                }
            }
            else
            {
                foreach (Constraint con in this)
                {
                    sb.Append(con.ToString() + "\r\n");
                }
            }

            // Removes the trailing separator after the last line.
            return sb.ToString(0, sb.Length - 2);
        }

    }

    /// <summary>
    /// Model-wide collection of constraint vectors; every member switches on the language captured
    /// at construction.
    /// </summary>
    public class ConstraintVectors : IEnumerable
    {

        //   ***       VARIABLES          ***
        //------------------------------------------

        //fields
        Model _model;
        nint _hModel;
        LanguageType _lang;

        /// <summary>
        /// Created only for non-MPL models and null for MPL, so the list-based branches must not be
        /// reached for MPL.
        /// </summary>
        List<ConstraintVector> _list;           //vectors for loaded model

        //   ***     CONSTRUCTOR AND DESTRUCTOR     ***
        //---------------------------------------------

        public ConstraintVectors(Model model)
        {
            _model = model;
            _hModel = model.hModel;
            _lang = model.lang;

            if (_lang != LanguageType.MPL)
                _list = new List<ConstraintVector>();

        }

        //    ***        METHODS AND PROPERTIES         ***
        //--------------------------------------------

        public int Count
        {
            get
            {
                switch (_lang)
                {
                    // MPL counts come from the library's symbol table.
                    case LanguageType.MPL: return Mpllib.ModelGetSymbolTypeCount(_hModel, (int)SymbolType.ConVect);
                    default: return _list.Count;
                }
            }

        }

        private string _getVectorName(string vectDecl)
        {
            // The vector name is the declaration up to the first '['; "c[i,j]" gives "c", and a
            // declaration without brackets is its own name.
            var len = vectDecl.IndexOf("[");

            return len < 0 ? vectDecl : vectDecl.Substring(0, len);
        }

        private string _getConAttrArg(string conAttr)
        {
            // An empty attribute adds nothing to the error text.
            return conAttr.Length <= 0 ? "" : ", conAttr='" + conAttr + "'";
        }

        private string _getConExprArg(string conExpr)
        {
            // Caps the expression at 40 characters plus "..." so long expressions keep the error
            // text short.
            return  ", conExpr='" + (conExpr.Length <= 40 ? conExpr : conExpr.Substring(0,40)+"...") + "'";
        }

        public ConstraintVector Add(string conDecl, string conExpr, string conAttr)
        {
            switch (_lang)
            {
                case LanguageType.MPL:
                    // A returned vector number of 0 means the library rejected the declaration.
                    int vectorNr = Mpllib.ModelAddConstraintVectorEx(_hModel, conDecl, conExpr, conAttr);
                    if (vectorNr == 0)
                    {
                        // Builds the call as written, e.g. Add("c[i]", "x<=1", "") becomes
                        // "ConstraintVectors.Add('c[i]', conExpr='x<=1')".
                        string sCall = "ConstraintVectors.Add('" + conDecl + "'" + _getConExprArg(conExpr) + _getConAttrArg(conAttr) + ")";
                        _model._handleModelAddError(sCall);
                        return null;
                    }
                    
                    return new ConstraintVector(vectorNr, _model);
                    
                default:
                    var name = _getVectorName(conDecl);
                    // Non-MPL vectors are numbered by their 1-based position after appending;
                    // conExpr and conAttr are not stored in this branch.
                    var nRealCount = Count + 1;
                    var vector = new ConstraintVector(nRealCount, _model, name, conDecl);
                    _list.Add(vector);
                    return vector;
            }
        }

        public ConstraintVector Add(string conDecl, string conExpr)
        {
            return Add(conDecl,conExpr,"");
        }

        public ConstraintVector Add(string conDecl)
        {
            return Add(conDecl, "","");
        }

        public int Locate(string conVectName)
        {
            switch (_lang)
            {
                case LanguageType.MPL:
                    var nTypeNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, conVectName, (int)SymbolType.ConVect);
                    // Non-positive library results collapse to 0, meaning not found.
                    return nTypeNr <= 0 ? 0 : nTypeNr;
                    
                default:
                    for (int x = 0; x < Count; x++)
                    {
                        // Non-MPL matching ignores case through ToUpper and returns a 1-based
                        // position.
                        if (this._list[x].Name.ToUpper() == conVectName.ToUpper()) return x + 1;
                    }
                    return 0;
            }
        }

        // By vector index
        public ConstraintVector this[int conVectNumber]
        {
            get
            {

                // Range checking against 1..Count happens before either branch; MPL then builds a
                // new wrapper with its own handle, while non-MPL returns the stored instance.
                Utils._validateCollectIndexIntRange(conVectNumber, "ConstraintVectors", 1, Count);
                
                switch (_lang)
                {
                    case LanguageType.MPL: return new ConstraintVector(conVectNumber, _model);
                    // custom language:
                    default: return _list[conVectNumber - 1];
                }
                
            }
        }

        // By vector name

        public ConstraintVector this[string conVectName]
        {
            
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        var nTypeNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, conVectName, (int)SymbolType.ConVect);
                        // The lookup result is checked before the wrapper is built, so an unknown
                        // MPL name goes through the name-error helper.
                        Utils._validateCollectIndexStrName(conVectName, "ConstraintVectors", "constraint vector", nTypeNr > 0);
                        return new ConstraintVector(nTypeNr, _model);

                    default:
                        for (int x = 0; x < Count; x++)
                        {
                            if (this._list[x].Name.ToUpper() == conVectName.ToUpper()) return this._list[x];
                        }
                        // Unlike the MPL branch, an unknown name here yields null without calling
                        // the error helper.
                        return null;
                }
            }
        }

        //   ***           ENUMERATORS           ***
        //-------------------------------------------

        IEnumerator IEnumerable.GetEnumerator()
        {
            switch (_lang)
            {
                case LanguageType.MPL:
                    // Walks the symbol table Count times, each step asking for the next
                    // constraint-vector symbol after the previous one, starting from 0.
                    for (int i = 0, symbolNr = 0, cnt = Count; i < cnt; i++)
                    {
                        symbolNr = Mpllib.SymbolGetNextSymbol(_hModel, (int)SymbolType.ConVect, symbolNr);
                        // A non-positive symbol number is skipped, but the loop counter still
                        // advances, so at most Count vectors are yielded.
                        if (symbolNr <= 0) continue;

                        // Symbol numbers differ from vector numbers, so each symbol is mapped to
                        // its vector number before wrapping.
                        int vectorNr = Mpllib.SymbolGetTableTypeNr(_hModel, symbolNr);
                        yield return new ConstraintVector(vectorNr, _model);
                    }
                    break;
                default:
                    for (int i = 0; i < Count; i++)
                    {
                        yield return _list[i];
                    }
                    break;
            }
        }


        //   ***          TO-STRING METHOD         ***
        //------------------------------------------

        public override string ToString()
        {
            if (Count == 0) return "No Constraint Vectors defined";

            StringBuilder sb = new StringBuilder();

            foreach (ConstraintVector cv in this)
            {
                // One declaration per line.
                sb.Append(cv.Declaration + "\r\n");
            }

            return sb.ToString(0, sb.Length - 2);
        }

    }

}
