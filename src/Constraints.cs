using System;
using System.Collections;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// Collection of mathematical constraints
    /// </summary>
    //OptiMax:public
    public class Constraints : IEnumerable
    {
        //OptiMax:public
        public Constraints(Model model)
        {
            // The handle is cached, and every count below queries the native matrix live.
            _model = model;
            _hModel = model.hModel;
        }
        
        //OptiMax:private
        private Model _model;
        private IntPtr _hModel;

        /// <summary>
        /// Count of constrains in th model
        /// </summary>
        public int Count { get { return Mpllib.MatrixGetConstraintCount(_hModel); } }


        /// <summary>
        /// Count of used constrains in th model
        /// </summary>
        public int UsedCount
        {
            get { return Mpllib.MatrixGetConUsedCount(_hModel); }
        }


        /// <summary>
        /// Count of constrains with the logical operator '=' in th model
        /// </summary>
        public int EqualCount
        {
            get { return Mpllib.MatrixGetConEqualCount(_hModel); }
        }


        /// <summary>
        /// Count of constrains with the logical operator '>' in th model
        /// </summary>
        public int GreaterThanCount
        {
            get { return Mpllib.MatrixGetConGreaterThanCount(_hModel); }
        }


        /// <summary>
        /// Count of constrains with the logical operator '&lt;' in th model
        /// </summary>
        public int LessThanCount
        {
            get { return Mpllib.MatrixGetConLessThanCount(_hModel); }
        }


        /// <summary>
        /// Count of nonlinear constraints in the model
        /// </summary>
        public int NonlinearCount
        {
            get { return Mpllib.MatrixGetConNonlinearCount(_hModel); }
        }


        /// <summary>
        /// Count of contrains with the logical operator '@Range' in th model
        /// </summary>
        public int RangeCount
        {
            get { return Mpllib.MatrixGetConRangeCount(_hModel); }
        }


        /// <summary>
        /// Count of right-hand-side consraints constants (RHS) in th model
        /// </summary>
        public int RHSCount
        {
            get { return Mpllib.MatrixGetConRHSCount(_hModel); }
        }


        /// <summary>
        /// Get stage count of the constraints
        /// Not used for standard LP and MIP
        /// </summary>
        //OptiMax:public
        public int StageCount
        {
            get { return Mpllib.MatrixGetConStageCount(_hModel); }
        }


        /// <summary>
        /// Add a constraint
        /// </summary>
        /// <returns>the added constraint</returns>
        //OptiMax:public
        public Constraint Add()
        {
            // Adds one constraint natively and wraps the number that the call returns.
            var conNr = Mpllib.MatrixAddConstraints(_hModel, 1);
            return new Constraint(conNr, _model);
        }

        /// <summary>
        /// Number of constraint with Name 'conName'
        /// </summary>
        //OptiMax:public
        public int Locate(string conName)
        {
            // The symbol table is tried first, then a plain name search. The method returns 0 when
            // neither finds the name, so callers can test for 0.
            var tableNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, conName, (int)SymbolType.PlainCon);
            if (tableNr <= 0) tableNr = Mpllib.ConstraintLocateName(_hModel, conName);
            if (tableNr <= 0) return 0;

            return tableNr;
        }

        /// <summary>
        /// Get a constraint from constraint number (conNumber)
        /// </summary>
        //OptiMax:public
        public Constraint this[int conNumber]
        {
            get
            {
                // Valid numbers run from 1 to Count.
                Utils._validateCollectIndexIntRange(conNumber, "Constraints", 1, Count);
                return new Constraint(conNumber, _model);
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
                // Falls back to a name search when the symbol lookup finds nothing. The validator
                // then reports a name not found by either.
                if(conNr <= 0) conNr = Mpllib.ConstraintLocateName(_hModel, conName);
                Utils._validateCollectIndexStrName(conName, "Constraints", "constraint", conNr > 0);
                return new Constraint(conNr, _model);
            }
        }

        /// <summary>
        /// Enumerator of the constraints
        /// </summary>
        /// <returns>enumerated constraints</returns>
        //OptiMax:public
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Count is read once, so constraints added during enumeration are not included.
            var count = Count;
            for (int i = 0; i < count; i++)
            {
                // Constraint numbers are 1-based, so index 0 maps to number 1.
                yield return new Constraint(i + 1, _model);
            }
        }

        //OptiMax:public
        public override string ToString()
        {
            // The early return also keeps the trim below from running on an empty builder, where a
            // length of -2 would throw.
            if (Count == 0) return "No Constraints defined";

            var sb = new StringBuilder();
            var en = ((IEnumerable)(this)).GetEnumerator();
            while(en.MoveNext()) sb.Append(en.Current.ToString() + "\r\n");
            // Drops the trailing "\r\n". For example, "a\r\nb\r\n" has length 6, so the first 4
            // characters give "a\r\nb".
            return sb.ToString(0, sb.Length - 2);
        }
    }
}
