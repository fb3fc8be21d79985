/*
 * Exposes the dimensions of one model vector through three classes built on the same vector
 * handle. VectorDomains reports, by 1-based position, which index set each domain slot uses,
 * asking Mpllib on every call. VectorSubscript stands for one dimension: it fixes its dimension
 * number and index number when created, then reads or sets that dimension's positions and values
 * through the vector's subscript handle. VectorSubscripts builds one VectorSubscript per dimension
 * in its constructor and hands those same instances back by number, name or enumeration. Outside
 * MPL, most subscript reads return 0, empty text or null, and the setters do nothing.
 */
using System;
using System.Collections.Generic;
namespace Zalrivio.OptiMax {

	public class VectorDomains : System.Collections.IEnumerable
	{
		private IntPtr _hVector;
        private Model  _model;
        private string _vectorName;
        private string _collectName;
        public VectorDomains(IntPtr hVector, Model model)
		{
			_hVector    = hVector;
            _model      = model;
            _vectorName = Mpllib.VectorGetName(_hVector);
            // Names the collection in validation messages; a vector named "x" gives "'x' vector
            // Domains".
            _collectName = string.Format("'{0}' vector Domains", _vectorName);
		}

		public int Count
		{
			get
			{
				// Read from the vector handle each time; this class has no language switch.
				return Mpllib.VectorDomainGetCount(_hVector);
			}
		}

		//---------------------------Locate--------------------------
		public int Locate(string indexName)
		{
			// Returns the 1-based domain position holding that index name, with any non-positive
			// engine result folded to 0.
			int indexNr = Mpllib.VectorDomainLocateName(_hVector, indexName);
			if (indexNr <= 0) return 0; 
			return indexNr;
		}

		//---------------------------Item Number--------------------------
		public IndexSet this[int indexNumber]
		{
			get
			{
                Utils._validateCollectIndexIntRange
                    (indexNumber, _collectName,1, this.Count);
                // Position and index number differ: the position is the slot in the vector's
                // domain, and the index number is what an IndexSet is built from, so the slot is
                // translated first.
                int indexNr = Mpllib.VectorDomainGetIndexNr(_hVector, indexNumber);

                Utils._validateCollectIndexValueNotValid
                    (indexNumber, _collectName, "indexNr", indexNr);
                
                return new IndexSet(indexNr, _model);
            }
        }

		//---------------------------Item Name--------------------------
		public IndexSet this[string indexName]
		{
			get
			{
				// Name lookup takes two steps: name to domain position, which must be positive,
				// then position to index number, which is checked again before use.
				int indexSeq = Mpllib.VectorDomainLocateName(_hVector, indexName);
                Utils._validateCollectIndexStrName
                    (indexName, _collectName, "domain index", indexSeq > 0);

                int indexNr = Mpllib.VectorDomainGetIndexNr(_hVector, indexSeq);
                Utils._validateCollectIndexNameNotValid
                    (indexName, _collectName, indexNr, indexSeq);
				
                return new IndexSet(indexNr, _model);
			}
		}

		//---------------------------Enumerator--------------------------
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
			// Positions run 1 to Count, Count is re-read on each pass, and a new IndexSet is built
			// for every position.
			for (int ind = 0; ind < this.Count; ind++)
            {
				int indexSeq = ind + 1;
				int indexNr  = Mpllib.VectorDomainGetIndexNr(_hVector, indexSeq);
				yield return new IndexSet(indexNr, _model);
			}
		}
        public override string ToString()
        {
            if (this.Count == 0) return "No Vector Domains defined";
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (IndexSet indexSet in this)
            {
                result.Append(indexSet.Name + "\r\n");
            }
            // Cuts the final "\r\n" off the joined index names.
            return result.ToString(0, result.Length - 2);
        }
    }

	/// <summary>
	/// One dimension of a vector, addressed by its 1-based dimension number on the subscript handle
	/// taken from that vector.
	/// </summary>
	public class VectorSubscript
	{
        private Model _model;
        private IntPtr _hVector  = IntPtr.Zero;
        /// <summary>
        /// Every position and value read or write goes through this handle, paired with _dimNr to
        /// pick the dimension.
        /// </summary>
        private IntPtr _hSubscr  = IntPtr.Zero;
		private IntPtr _hModel   = IntPtr.Zero;
		private int    _dimNr;
        private int    _indexNr;
        LanguageType _lang;
        public VectorSubscript(int dimNr, IntPtr hVector, Model model)
        {
            _dimNr      = dimNr;
            _hVector    = hVector;
            _hSubscr    = Mpllib.SubscriptGetHandle(hVector);
            // The index number is read once here and stays fixed for this object's life, while the
            // positions and values below are read live on each access.
            _indexNr    = Mpllib.VectorDomainGetIndexNr(hVector, dimNr);
            _model      = model;
            _hModel     = model.hModel;
            _lang       = model.lang;
        }

        public IndexSet IndexSet
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return new IndexSet(_indexNr, _model);
                    default :
                        return null;
                }
            }
        }

        /// <summary>
        /// Count, Declaration and DomainCount describe the index set this dimension runs over and
        /// query the engine in every language, unlike the switched members.
        /// </summary>
        public int Count
        {
            get 
            {
                return Mpllib.IndexGetElementCount(_hModel,_indexNr);
            }
        }
        public string Declaration
        {
            get
            {
                return Mpllib.IndexGetDeclaration(_hModel, _indexNr);
            }
        }

        public int DomainCount
		{
            get
            {
                return Mpllib.IndexDomainGetCount(_hModel, _indexNr);
            }
        }

        /// <summary>
        /// Under MPL the getter and setter go straight to the engine for this dimension; for any
        /// other language the getter returns 0 and the setter is silently ignored, as in LoNr,
        /// HiValue and LoValue.
        /// </summary>
        public int HiNr
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        return Mpllib.SubscriptGetHiNr(_hSubscr, _dimNr);
                    default : 
                        return 0;
                }
            }
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.SubscriptSetHiNr(_hSubscr, _dimNr, value);
                        return;
                    default:
                        return;
                }
            }
        }

        public int HiValue
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        return Mpllib.SubscriptGetHiValue(_hSubscr, _dimNr);
                    default : 
                        return 0;
                }
            }
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.SubscriptSetHiValue(_hSubscr, _dimNr, value);
                        return;
                    default:
                        return;
                }
            }
        }

		public int IndexNr
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
					    return _indexNr;
                    default : 
                        return 0;
                }
            }
        }

		public string IndexName
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
					    return Mpllib.IndexGetName(_hModel, _indexNr);
                    default : 
                        return "";
                }
            }
        }

		public int LoNr
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        return Mpllib.SubscriptGetLoNr(_hSubscr, _dimNr);
                    default : 
                        return 0;
                }
            }
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.SubscriptSetLoNr(_hSubscr, _dimNr, value);
                        return;
                    default:
                        return;
                }
            }
        }

		public int LoValue
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        return Mpllib.SubscriptGetLoValue(_hSubscr, _dimNr);
                    default : 
                        return 0;
                }
            }
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.SubscriptSetLoValue(_hSubscr, _dimNr, value);
                        return;
                    default:
                        return;
                }
            }
        }

		public int Nr
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        return Mpllib.SubscriptGetNr(_hSubscr, _dimNr);
                    default : 
                        return 0;
                }
            }
        }

		public IndexType Type
		{
			get
			{
                if (_lang == LanguageType.MPL)
                { 
					int typeVal = Mpllib.IndexGetType(_hModel, _indexNr);
					// Only engine values 1 to 12 (Event) are mapped. Anything else comes back as
					// Unknown.
					if (typeVal >= 1 && typeVal <= 12)
					{
						return (IndexType)typeVal;
					}
				}
				return IndexType.Unknown;
			}
		}

		public int Value
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        return Mpllib.SubscriptGetValue(_hSubscr, _dimNr);
                    default : 
                        return 0;
                }
            }
        }

		public string ValueStr
		{
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        // The engine writes the value text into a 1000-character buffer, with the
                        // buffer's capacity passed as the size limit.
                        System.Text.StringBuilder ssbuf = new System.Text.StringBuilder(1000);
                        Mpllib.SubscriptGetValueStrBuf(_hSubscr, _dimNr, ssbuf, ssbuf.Capacity);
                        return ssbuf.ToString();
                    default : 
                        return "";
                }
            }
        }
        public override string ToString()
        {
            // A dimension number below 1 prints only the index name; otherwise, for index i whose
            // ValueStr is "3", the result is "i = 3".
            if (_dimNr < 1) return this.IndexName;
            return this.IndexName + " = " + this.ValueStr;
        }
	}


	public class VectorSubscripts : System.Collections.IEnumerable
	{
        private IntPtr _hVector = IntPtr.Zero;
        private IntPtr _hModel  = IntPtr.Zero;
		private Model  _model;
        private string _vectName;
        private string _collectName;
        LanguageType _lang;
        List<VectorSubscript>  _subscrList;

        public VectorSubscripts(IntPtr hVector, Model model)
		{
            _hVector    = hVector;
            _model      = model;
            _hModel     = model.hModel;
            _vectName   = Mpllib.VectorGetName(_hVector);
            // A vector named "x" gives "'x' vector Subscripts" for validation messages.
            _collectName = string.Format("'{0}' vector Subscripts", _vectName);
            _lang       = model.lang;

            // The list is created in every language but filled only under MPL, with one
            // VectorSubscript per dimension from 1 to the subscript count read at construction.
            _subscrList = new List<VectorSubscript>();
            if (_lang == LanguageType.MPL)
            {
                int subscrCount = Mpllib.VectorGetSubscriptCount(_hVector);
                for (int i = 0; i < subscrCount; i++)
                {
                    _subscrList.Add(new VectorSubscript(i + 1, _hVector, _model));
                }
            }
        }

        public int Count
        {
            get 
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        // Under MPL the count is re-read from the vector handle instead of taken
                        // from the cached list.
                        return Mpllib.VectorGetSubscriptCount(_hVector);
                    default : 
                        return _subscrList.Count;
                }
            }
        }

        //-------------------------Locate--------------------------
        public int Locate(string indexName)
        {
            int subscrNr;
            switch (_lang)
            {
                case LanguageType.MPL :
                    // Returns the 1-based subscript number for that index name, or 0 for any
                    // non-positive engine result.
                    subscrNr = Mpllib.VectorGetSubscriptByName(_hVector, indexName);
                    if (subscrNr <= 0) return 0; 
                    return subscrNr;
                default :
                    for (int i = 0; i < this.Count; i++)
                    {
                        // Index names compare case-insensitively through ToUpper, and the first
                        // match wins.
                        if (_subscrList[i].IndexName.ToUpper() == indexName.ToUpper())
                        {
                            return (i+1);
                        }
                    }
                    return 0;
            }
        }
        //--------------------Item Number-------------------------
        public VectorSubscript this[int indexNumber]
        {
            get
            {
                Utils._validateCollectIndexIntRange
                    (indexNumber, _collectName, 1,this.Count);
                // Returns the instance cached at construction, so repeated reads give the same
                // object with its fixed index number.
                return _subscrList[indexNumber-1];
            }
        }

        //---------------------------Item Name--------------------------
        public VectorSubscript this[string indexName]
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL :
                        // The engine's 1-based subscript number picks the cached entry at
                        // subscrNr-1; an unknown name fails validation before the list is touched.
                        int subscrNr = Mpllib.VectorGetSubscriptByName(_hVector, indexName);
                        Utils._validateCollectIndexStrName
                            (indexName, _collectName, "subscript index", subscrNr > 0);
                        return _subscrList[subscrNr-1];
                    default :
                        for (int i = 0; i < this.Count; i++)
                        {
                            if (_subscrList[i].IndexName.ToUpper() == indexName.ToUpper())
                            {
                                return _subscrList[i];
                            }
                        }
                        // With no match the local branch returns null instead of failing.
                        return null;
                }
            }
        }

        //--------------------Enumerator-------------------------
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Both branches yield the cached instances in order from 1 to Count.
            switch (_lang)
            {
                case LanguageType.MPL :
                    for (int ind = 0; ind < this.Count; ind++)
                    {
                        yield return _subscrList[ind];
                    }
                    break;
                default:
                    for (int ind = 0; ind < this.Count; ind++)
                    {
                        yield return _subscrList[ind];
                    }
                    break;
            }
        }
        public override string ToString()
        {
            if (this.Count == 0) return "No Vector Subscripts defined";
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (VectorSubscript vectorSubScript in this)
            {
                result.Append(vectorSubScript.ToString() + "\r\n");
            }
            // Drops the trailing "\r\n" so each subscript's text ends up on its own line with no
            // final break.
            return result.ToString(0, result.Length - 2);
        }
    }
}
