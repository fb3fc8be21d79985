/*
 * Presents only the constraints whose activity is nonzero within the model's ZeroTol, as a 1-based
 * collection over the model handle. Nothing is cached: Count, Locate, both indexers and the
 * enumerator each rescan constraints 1 to MatrixGetConstraintCount through Mpllib. Positions in
 * this collection therefore shift whenever activities change, and every call costs a full pass
 * over the constraints.
 */
using System;
using System.Collections;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// Collection of nonzero constraints of the current solution
    /// </summary>
    //OptiMax:public
    public class NonzeroConstraints : IEnumerable
    {
        //OptiMax:public
        public NonzeroConstraints(Model model)
        {
            // Only the handle is copied here; ZeroTol is read from _model on every test, so a
            // changed tolerance takes effect on the next call.
            _model = model;
            _hModel = model.hModel;
        }
        
        //OptiMax:private
        private Model _model;
        private IntPtr _hModel;

        /// <summary>
        /// Count of nonzero constrains in th model
        /// </summary>
        //OptiMax:public
        public int Count
        {
            get
            {
                var n = 0;
                // Constraint numbers are 1-based, hence conNr + 1 below.
                var count = Mpllib.MatrixGetConstraintCount(_hModel);
                for (var conNr = 0; conNr < count; conNr++)
                {
                    var value = Mpllib.ConstraintGetActivity(_hModel, conNr + 1);
                    if (Mpllib.ValueIsNonzeroTol(value, _model.ZeroTol)) n++;
                }
                return n;
            }
        }

        /// <summary>
        /// Number of constraint with Name 'conName' in te current solution
        /// </summary>
        //OptiMax:public
        public int Locate(string conName)
        {
            // Name lookup tries the plain-constraint symbol table first and falls back to a search
            // by constraint name; 0 or less from both means not found.
            var conNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, conName, (int)SymbolType.PlainCon);
            if (conNr <= 0) conNr = Mpllib.ConstraintLocateName(_hModel, conName);
            if (conNr <= 0) return 0;
            
            var value = Mpllib.ConstraintGetActivity(_hModel, conNr);
            // A named constraint whose activity is zero is not in this collection, so it also
            // gives 0.
            if (!Mpllib.ValueIsNonzeroTol(value, _model.ZeroTol)) return 0;
            
            // The position counts nonzero constraints from 1 up to conNr inclusive. With
            // activities 0, 3, 0, 5 and conNr 4, constraints 2 and 4 are counted and the result is
            // 2.
            var n = 0;
            for (var i = 0; i < conNr; i++)
            {
                value = Mpllib.ConstraintGetActivity(_hModel, i + 1);
                if (Mpllib.ValueIsNonzeroTol(value, _model.ZeroTol)) n++;
            }
            return n;
        }

        /// <summary>
        /// Get a nonzero constraint from nonzero constraint number (conNumber)
        /// </summary>
        //OptiMax:public
        public Constraint this[int conNumber]
        {
            get
            {
                // Walks all constraints, counting nonzero ones until the count reaches conNumber;
                // with activities 0, 3, 0, 5, conNumber 2 returns constraint 4. Values below 1 or
                // above the nonzero count never match.
                var n = 0;
                var count = Mpllib.MatrixGetConstraintCount(_hModel);
                for (var i = 0; i < count; i++)
                {
                    var value = Mpllib.ConstraintGetActivity(_hModel, i + 1);
                    if (Mpllib.ValueIsNonzeroTol(value, _model.ZeroTol))
                    {
                        n++;
                        if(conNumber == n) return new Constraint(i + 1, _model);
                    }
                }
                // Reached only when nothing matched; n then holds the full nonzero count, which is
                // reported as the valid range.
                Utils._invalidCollectIndexIntRange(conNumber, "NonzeroConstraints", 1, n);
                return null;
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
                var conNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, conName, (int)SymbolType.PlainCon);
                if (conNr <= 0) conNr = Mpllib.ConstraintLocateName(_hModel, conName);
                Utils._validateCollectIndexStrName(conName, "NonzeroConstraints", "constraint", conNr > 0);
                // The activity check runs only for a name that was found, so a known name with
                // zero activity gets its own error report.
                var value = Mpllib.ConstraintGetActivity(_hModel, conNr);
                if (Mpllib.ValueIsNonzeroTol(value, _model.ZeroTol))
                    return new Constraint(conNr, _model);
                Utils._invalidCollectIndexStrName(conName, "NonzeroConstraints", "nonzero constraint");
                return null;
            }
        }

        /// <summary>
        /// Enumerator of the nonzero constraints
        /// </summary>
        /// <returns>enumerated nonzero constraints</returns>
        //OptiMax:public
        IEnumerator IEnumerable.GetEnumerator()
        {
            var count = Mpllib.MatrixGetConstraintCount(_hModel);
            for (var conNr = 0; conNr < count; conNr++)
            {
                var value = Mpllib.ConstraintGetActivity(_hModel, conNr + 1);
                if (Mpllib.ValueIsNonzeroTol(value, _model.ZeroTol))
                    yield return new Constraint(conNr + 1, _model);
            }
        }

        //OptiMax:public
        public override string ToString()
        {
            if (Count == 0) return "No Nonzero Constraints defined";

            var sb = new StringBuilder();
            var en = ((IEnumerable)(this)).GetEnumerator();
            while (en.MoveNext()) sb.Append(en.Current.ToString() + "\r\n");
            // Strips the final "\r\n" appended by the loop.
            return sb.ToString(0, sb.Length - 2);
        }
    }

}
