/*
 * Exposes the constraints of one vector, reached through its native handle, as a 1-based
 * collection. The numeric indexer computes constraint numbers from the vector's base number. The
 * name indexer and the enumerator instead walk the vector with VectorMoveFirstPos and
 * VectorMoveNextPos; only the handle is passed to these calls, so the walk position is held behind
 * the handle and each walk starts over from the first position.
 */
using System;
using System.Collections;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// Collection of vector constraints
    /// </summary>
    //OptiMax:public
    public class VectorConstraints : IEnumerable
    {
        //OptiMax:public
        public VectorConstraints(IntPtr hVector, Model model)
        {
            _hVector = hVector; _model = model;
            _hModel = model.hModel;
            _vectName = Mpllib.VectorGetName(_hVector);
            // The vector name is read once here; _collectName only labels the error reports from
            // the indexers.
            _collectName = string.Format("'{0}' constraint vector Constraints", _vectName);
        }
        
        //OptiMax:private
        private IntPtr _hVector;
        private Model _model;
        private IntPtr _hModel;
        private string _vectName;
        private string _collectName;

        /// <summary>
        /// Count of constrains in th model
        /// </summary>
        //OptiMax:public
        public int Count
        {
            get
            {
                return Mpllib.VectorGetElementCount(_hVector);
            }
        }

        /// <summary>
        /// Get a constraint from constraint number (conNumber)
        /// </summary>
        //OptiMax:public
        public Constraint this[int conNumber]
        {
            get
            {
                Utils._validateCollectIndexIntRange(conNumber, _collectName, 1, Count);
                // Elements are numbered consecutively after the base number: base 10 and conNumber
                // 3 give constraint 13.
                var conNr = Mpllib.VectorGetBaseNr(_hVector) + conNumber;
                return new Constraint(conNr, _model);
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
                var isMore = Mpllib.VectorMoveFirstPos(_hVector);
                while (isMore)
                {
                    var tConNr = Mpllib.ConVectorGetConstraintNr(_hVector);
                    // Compares names exactly, case included, and returns the first element that
                    // matches.
                    if (conName == Mpllib.ConstraintGetName(_hModel, tConNr)) return new Constraint(tConNr, _model);
                    isMore = Mpllib.VectorMoveNextPos(_hVector);
                }
                // Reached only after every element was compared without a match.
                Utils._invalidCollectIndexStrName(conName, _collectName, "constraint");
                return null;
            }
        }

        /// <summary>
        /// Enumerator of the constraints
        /// </summary>
        /// <returns>enumerated constraints</returns>
        //OptiMax:public
        IEnumerator IEnumerable.GetEnumerator()
        {
            for (var isMore = Mpllib.VectorMoveFirstPos(_hVector); isMore; isMore = Mpllib.VectorMoveNextPos(_hVector))
            {
                var conNr = Mpllib.ConVectorGetConstraintNr(_hVector);
                yield return new Constraint(conNr, _model);
            }
        }

        //OptiMax:public
        public override string ToString()
        {
            if (Count == 0) return "No Constraints defined";

            var sb = new StringBuilder();
            var en = ((IEnumerable)(this)).GetEnumerator();
            while (en.MoveNext()) sb.Append(en.Current.ToString() + "\r\n");
            // Drops the trailing "\r\n" of the last line.
            return sb.ToString(0, sb.Length - 2);
        }

    }
}
