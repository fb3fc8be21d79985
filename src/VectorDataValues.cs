using System;
using System.Text;
using System.Collections;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Vector class for the '.Data' vector of OptiMax. Provides access to 'values' properties.
	/// </summary>
	public class VectorDataValues : IEnumerable
	{
		/// <summary>
		/// The handle is never freed here; the owning DataVector frees it in Clear or its
		/// finalizer, after which this collection must not be used.
		/// </summary>
		private IntPtr _hVector;
		private string _vectName;
		private string _collectName;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="hVector">Handle to MPL object</param>
		public VectorDataValues(IntPtr hVector) 
		{
			_hVector = hVector;
			_vectName = Mpllib.VectorGetName(_hVector);
			_collectName = String.Format("'{0}' data vector Values", _vectName);
		}

		/// <summary>
		/// Get the number of entries in the vector containing elements.
		/// Note that the number of entries might correspond to the number
		/// of elements in the vector (e.g. for a linear vector), but
		/// doesn't have to. E.g. for a matrix the number of different
		/// value properties depends on the number of X and Y indicies. 
		/// Returns the number of entries (1 .. n).
		/// </summary>
		public int Count
		{
			get 
			{
				return Mpllib.VectorGetElementCount(_hVector);
			}
		}

		/// <summary>
		/// Get a 'value' property 
		/// Parameter 'valueNumber' is the number of the value property.
		/// </summary>
		public double this[int valueNumber]
		{ 
			get 
			{
				// Positions are 1-based: valid range is 1 to Count inclusive, checked before the
				// native call.
				Utils._validateCollectIndexIntRange(valueNumber, _collectName, 1, this.Count);
				return Mpllib.DataVectorPosGetValue(_hVector, valueNumber);
			}
		}

		/// <summary>
		/// Implement IEnumerable interface: will return values of vector
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Iteration moves the vector's single shared cursor, so interleaving this with another
			// enumeration or indexer on the same handle changes the position it reads from.
			bool more = Mpllib.VectorMoveFirstPos(_hVector);
			while (more)
			{
				yield return Mpllib.DataVectorGetValue(_hVector);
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
				// Each value is followed by ", " and the final two characters are cut afterwards;
				// for values 1 and 2 this gives "[1, 2]".
				o.Append(d.ToString() + ", ");
			}
			// An empty vector leaves o empty and yields "[]", so the trim only runs when at least
			// one value was appended.
			if (o.Length > 0) 
			{
				s.Append(o.ToString(0, o.Length-2));
			}
			s.Append("]");
			return s.ToString();
		}
	}
}
