using System;
using System.Text;
using System.Collections;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Vector class for the '.Data' vector of OptiMax. Provides access to the nonzero 'values' properties.
	/// </summary>
	public class VectorNonzeroDataValues : IEnumerable
	{
		private IntPtr _hVector;
		private double _zeroTol;
		private string _vectName;
		private string _collectName;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="hVector">Handle to MPL object</param>
		/// <param name="zeroTol">Tolerance below which a value counts as zero</param>
		public VectorNonzeroDataValues(IntPtr hVector, double zeroTol) 
		{
			_hVector = hVector;
			_zeroTol = zeroTol;
			_vectName = Mpllib.VectorGetName(_hVector);
			_collectName = String.Format("'{0}' data vector NonzeroValues", _vectName);
		}

		/// <summary>
		/// Get the number of nonzero entries in the vector, using the
		/// zero tolerance of this collection.
		/// </summary>
		public int Count
		{
			get 
			{
				// Counts with this collection's own tolerance, so it agrees with the indexer and
				// enumeration, which filter with the same _zeroTol.
				return Mpllib.DataVectorGetNonzeroCountTol(_hVector, _zeroTol);
			}
		}

		/// <summary>
		/// Get a nonzero 'value' property 
		/// Parameter 'valueNumber' is the number of the nonzero value property.
		/// </summary>
		public double this[int valueNumber]
		{ 
			get 
			{
				// Counts only values that pass the tolerance test, so valueNumber is a 1-based
				// rank among nonzeros, not a vector position; each lookup walks the vector from
				// the start.
				int count = 0;
				bool more = Mpllib.VectorMoveFirstPos(_hVector);
				while (more)
				{
					double value = Mpllib.DataVectorGetValue(_hVector);
					if (Mpllib.ValueIsNonzeroTol(value, _zeroTol))
					{
						count++;
						if (count == valueNumber)
						{
							// Returns as soon as the requested rank is reached, leaving the shared
							// cursor on that position.
							return value;
						}
					}
					more = Mpllib.VectorMoveNextPos(_hVector);
				}
				// Reached when valueNumber is below 1 or above the number of nonzeros found; count
				// then holds the full nonzero count used as the upper bound of the reported range.
				Utils._invalidCollectIndexIntRange(valueNumber, _collectName, 1, count);
				return 0;
			}
		}

		/// <summary>
		/// Implement IEnumerable interface: will return nonzero values of vector
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			bool more = Mpllib.VectorMoveFirstPos(_hVector);
			while (more)
			{
				double value = Mpllib.DataVectorGetValue(_hVector);
				if (Mpllib.ValueIsNonzeroTol(value, _zeroTol))
				{
					// Zero-tolerance values are skipped, so the sequence can be shorter than the
					// vector and is empty when every value is within tolerance.
					yield return value;
				}
				more = Mpllib.VectorMoveNextPos(_hVector);
			}
		}
		
		/// <summary>
		/// Conversion of vector to string: returns string of form
		/// [d1, d2, ... dn] where di are string conversions of
		/// the element values.
		/// </summary>
		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			StringBuilder o = new StringBuilder();
			s.Append("[");
			foreach (double d in this)
			{
				o.Append(d.ToString() + ", ");
			}
			if (o.Length > 0) 
			{
				s.Append(o.ToString(0, o.Length-2));
			}
			s.Append("]");
			return s.ToString();
		}
	}
}
