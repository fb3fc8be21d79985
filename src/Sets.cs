/*****************************************************************/
/* Set Class */
/*****************************************************************/
using System;
using System.Collections;
using System.Collections.Generic;


using System.Text;


namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Indexset domains collection class.
	/// </summary>
	public class IndexDomains : IEnumerable
	{
		/// <summary>
		/// Number of the index set whose domains this collection lists; every library call below is
		/// keyed by the model handle plus this number.
		/// </summary>
		private Int32 _indexNr;
		private Model _model;
		private IntPtr _hModel;
		String _indexName;
		String _collectName;

		public IndexDomains(Int32 indexNr,Model model)
		{
			_indexNr = indexNr;
			_model   = model;
			_hModel  = model.hModel;
			_indexName = Mpllib.IndexGetName(_hModel,_indexNr);
			// Label used only in validation messages, so a bad lookup names the index set it came
			// from.
			_collectName = String.Format("'{0}' indexset Domains",_indexName);
		}

		public Int32 Count
		{
			get
			{
				return Mpllib.IndexDomainGetCount(_hModel,_indexNr);

			}
		}

		/// <summary>
		/// Returns the 1-based position of the named domain, or 0 when the library reports no match
		/// (any result of zero or below is folded to 0).
		/// </summary>
		public Int32 Locate(String indexName)
		{
			Int32 res = Mpllib.IndexDomainLocateName(_hModel,_indexNr,indexName);
			if (res <= 0) return 0;
			return res;
		}
		
		/// <summary>
		/// Positions are 1-based: indexNumber is checked against 1..Count, then turned into the
		/// index number of the domain set at that position, which is wrapped in a new IndexSet.
		/// </summary>
		public IndexSet this[Int32 indexNumber]
		{
			get
			{
				Utils._validateCollectIndexIntRange(indexNumber,_collectName,1,this.Count);
				Int32 indexNr = Mpllib.IndexDomainGetIndexNr(_hModel,_indexNr,indexNumber);
				Utils._validateCollectIndexValueNotValid(indexNumber,_collectName,"indexNr",indexNr);
				return new IndexSet(indexNr,_model);
			}
		}

		
		/// <summary>
		/// Resolves the name to a domain position first, then to the domain's own index number,
		/// checking each step before a new IndexSet is built.
		/// </summary>
		public IndexSet this[String indexName]
		{
			get
			{
				Int32 subscrNr = Mpllib.IndexDomainLocateName(_hModel,_indexNr,indexName);
				Utils._validateCollectIndexStrName(indexName,_collectName,"domain index",(subscrNr>0));
				Int32 indexNr = Mpllib.IndexDomainGetIndexNr(_hModel,_indexNr,subscrNr);
				Utils._validateCollectIndexNameNotValid(indexName,_collectName,indexNr,subscrNr);
				return new IndexSet(indexNr,_model);
			}
		}

		#region IEnumerable Members

		/// <summary>
		/// The loop counter is 0-based but domain positions are 1-based, so i=0 asks for position
		/// 1; Count is re-read from the library on each pass.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			for (Int32 i=0; i<this.Count; i++)
			{
				Int32 subNr = i+1;
				Int32 indexNr = Mpllib.IndexDomainGetIndexNr(_hModel,_indexNr,subNr);
				yield return new IndexSet(indexNr,_model);
			}
		}

		#endregion

		/// <summary>
		/// Returns a string representation of the indexset domains.
		/// </summary>
		public override String ToString()
		{
			// An empty collection returns a fixed message, because the trim below assumes at least
			// one "\r\n" was appended.
			if (this.Count ==0) return "No Index Domains defined";
			StringBuilder sb = new StringBuilder();
			foreach(IndexSet item in this)
			{
				sb.Append(item.Name+"\r\n");
			}
			// Drops the final "\r\n", so two domains A and B give "A\r\nB".
			return sb.ToString(0,sb.Length-2);
		}
	}

	/// <summary>
	/// IndexElement class.
	/// </summary>
	public class IndexElement : IEnumerable
	{
		private Int32 _elementNr;
		private Int32 _indexNr;
		private Model _model;
		private IntPtr _hModel;
		String _indexName;
		String _collectName;
		/// <summary>
		/// Cached value and name serve any language other than MPL; MPL reads both from the library
		/// on demand.
		/// </summary>
		Int32 _value;
		private String _name;
		LanguageType _lang;




		/// <summary>
		/// Base constructor used by the MPL paths: it stores only numbers and the model, and reads
		/// the index set name for messages.
		/// </summary>
		public IndexElement(Int32 elementNr,Int32 indexNr,Model model)
		{
			_elementNr = elementNr;
			_indexNr   = indexNr;
			_model     = model;
			_hModel    = model.hModel;
			_lang      = model.lang;
			_indexName = Mpllib.IndexGetName(_hModel,_indexNr);
			_collectName = String.Format("'{0}' indexset Element",_indexName);
		}

		/// <summary>
		/// Creates a new index element.
		/// </summary>
		/// <param name="value">numeric value</param>
		/// <param name="elementNr">Element Number</param>
		/// <param name="indexNr">IndexSet number</param>
		/// <param name="model">Model of this</param>
		public IndexElement(Int32 value,Int32 elementNr,Int32 indexNr,Model model):
			this(elementNr,indexNr,model)
		{
			// The name is the value's text, so value 7 gives the name "7".
			_value     = value;
			_name = value.ToString();
		}


		/// <summary>
		/// Creates a new index element.
		/// </summary>
		/// <param name="name">name of the element</param>
		/// <param name="elementNr">Element Number</param>
		/// <param name="indexNr">IndexSet number</param>
		/// <param name="model">Model of this</param>
		public IndexElement(String name,Int32 elementNr,Int32 indexNr,Model model):
		this(elementNr,indexNr,model)
		{
			_name = name;
			// A named element's value is its position in the collection.
			_value     = elementNr;
		}

		/// <summary>
		/// Each access builds a new IndexSubscripts; Subscr and sub below return the same thing.
		/// </summary>
		public IndexSubscripts Subscripts
		{	
			get
			{
				return new IndexSubscripts(_elementNr,_indexNr,_model);
			}
		}

		public IndexSubscripts Subscr
		{	
			get
			{
				return this.Subscripts;
			}
		}

		public IndexSubscripts sub
		{	
			get
			{
				return this.Subscripts;
			}
		}

		/// <summary>
		/// An element has one subscript per domain of its index set, so under MPL this is the
		/// domain count; under any other language it is 0, which also makes enumeration yield
		/// nothing.
		/// </summary>
		public Int32 Count
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						return Mpllib.IndexDomainGetCount(_hModel,_indexNr);
					default:
						return 0;
				}			
			}
		}

		public String FullName
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						// The capacity is passed as the buffer size, so the library may write at
						// most 1000 characters.
						StringBuilder builder = new StringBuilder(1000); 
						Mpllib.IndexElementGetFullSubscrStrBuf(_hModel,_indexNr,_elementNr,builder,builder.Capacity);
						return builder.ToString();
					default:
						return _name;
				}			
			}
		}

		public String Name
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						StringBuilder builder = new StringBuilder(1000); 
						Mpllib.IndexElementGetSubscrStrBuf(_hModel,_indexNr,_elementNr,builder,builder.Capacity);
						return builder.ToString();
					default:
						return _name;
				}			
			}
		}

		public Int32 Nr
		{
			get
			{
				return _elementNr;
			}

		}

		/// <summary>
		/// Under MPL the value is fetched from the library each time; otherwise the value cached by
		/// the constructor is returned.
		/// </summary>
		public Int32 Value
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						return Mpllib.IndexElementGetSubscrVal(_hModel,_indexNr,_elementNr);
					default:
						return _value;
				}			
			}
		}

		public IndexSubscript this[Int32 subscrNumber]
		{
			get
			{
				// Subscript numbers are 1-based and checked against 1..Count, the domain count of
				// the index set.
				Utils._validateCollectIndexIntRange(subscrNumber,_collectName,1,this.Count);
				return new IndexSubscript(subscrNumber,_elementNr,_indexNr,_model);
			}
		}

		public IndexSubscript this[String subscrName]
		{
			get
			{
				// A subscript is found by domain name, so its number is the matching domain
				// position.
				Int32 subscrNr = Mpllib.IndexDomainLocateName(_hModel,_indexNr,subscrName);
				Utils._validateCollectIndexStrName(subscrName,_collectName,"subscript index",(subscrNr>0));
				return new IndexSubscript(subscrNr,_elementNr,_indexNr,_model);
			}
		}
		#region IEnumerable Members

		System.Collections.IEnumerator IEnumerable.GetEnumerator() 
		{
			for (Int32 i=0; i<this.Count; i++)
			{
				Int32 subNr = i+1;
				yield return new IndexSubscript(subNr,_elementNr,_indexNr,_model);
			}

		}

		#endregion

		/// <summary>
		/// Returns a string representation of the index element.
		/// </summary>
		public override String ToString()
		{
			// Prints the full subscript form under MPL, or the stored name otherwise.
			return FullName;
		}



	}

	/// <summary>
	/// Indexset Elements collection class.
	/// </summary>
	public class IndexElements : IEnumerable
	{
		Int32 _indexNr;
		Model _model;
		IntPtr _hModel;
		String _indexName;
		String _collectName;
		LanguageType _lang;
		/// <summary>
		/// Holds elements added in memory; it is created only when the model language is not MPL,
		/// and every non-MPL branch below relies on it.
		/// </summary>
		List<IndexElement> _list;

		public IndexElements(Int32 indexNr,Model model)
		{
			_indexNr   = indexNr;
			_model     = model;
			_hModel    = model.hModel;
			_indexName = Mpllib.IndexGetName(_hModel,_indexNr);
			_collectName = String.Format("'{0}' indexset Elements",_indexName);
			_lang = model.lang;
			// Under MPL the library owns the elements, so no list is needed.
			if (_lang != LanguageType.MPL) _list = new List<IndexElement>();
		}

		public Int32 Count
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						return Mpllib.IndexGetElementCount(_hModel,_indexNr);
					default:
						return _list.Count;
				}			
			}
		}

		/// <summary>
		/// Only non-MPL models accept additions; the new element's number is Count+1, so after two
		/// adds the next element gets 3.
		/// </summary>
		public IndexElement Add(Int32 value)
		{
			switch(_lang)
			{
				case LanguageType.MPL:
					string message = String.Format("The Add(value) method is not implemented yet for IndexElements[] collection.");
					throw new System.NotImplementedException(message);
				default:
					Int32 elementNr = this.Count+1;
					IndexElement element = new IndexElement(value,elementNr,_indexNr,_model);
					_list.Add(element);
					return element;
			}			
		}
		
		/// <summary>
		/// Same numbering as Add(value); the element's value becomes that number.
		/// </summary>
		public IndexElement Add(String name)
		{
			switch(_lang)
			{
				case LanguageType.MPL:
					string message = String.Format("The Add(name) method is not implemented yet for IndexElements[] collection.");
					throw new System.NotImplementedException(message);
				default:
					Int32 elementNr = this.Count+1;
					IndexElement element = new IndexElement(name,elementNr,_indexNr,_model);
					_list.Add(element);
					return element;
			}			
		}



		/// <summary>
		/// Returns the element position from the library; negative results become 0, so 0 means not
		/// found.
		/// </summary>
		public Int32 Locate(String elementName)
		{
			Int32 res = Mpllib.IndexElementLocateSubscrStr(_hModel,_indexNr,elementName);
			if (res <0) res = 0;
			return res;
		}
		
		// indexer declaration
		public IndexElement this[Int32 elementNumber]
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						Utils._validateCollectIndexIntRange(elementNumber,_collectName,1,this.Count);
						return new IndexElement(elementNumber,_indexNr,_model);
					default:
						return _list[elementNumber-1];
				}			
			}
		}


		/// <summary>
		/// Always looks the name up in the library, whatever the model language.
		/// </summary>
		public IndexElement this[String elementName]
		{
			get
			{
				Int32 elementNr = Mpllib.IndexElementLocateSubscrStr(_hModel,_indexNr,elementName);
				Utils._validateCollectIndexStrName(elementName,_collectName,"index element",(elementNr>0));
				return new IndexElement(elementNr,_indexNr,_model);
			}
		}

		#region IEnumerable Members


		/// <summary>
		/// MPL creates a fresh element per 1-based position; other languages hand back the stored
		/// list items in insertion order.
		/// </summary>
		System.Collections.IEnumerator IEnumerable.GetEnumerator() 
		{
			int indexNr = _indexNr;

			switch(_lang)
			{
				case LanguageType.MPL:
					for (Int32 i=0; i<this.Count; i++)
					{
						Int32 elementNr = i+1;
						yield return new IndexElement(elementNr,indexNr,_model);
					}
					break;
				default:
					for (Int32 i=0; i<this.Count; i++)
					{
						yield return _list[i];
					}
					break;
			}
		}


		#endregion

		/// <summary>
		/// Returns a string representation of the indexset elements.
		/// </summary>
		public override String ToString()
		{
			if (this.Count ==0) return "No Index Elements defined";
			StringBuilder sb = new StringBuilder();
			foreach(IndexElement item in this)
			{
				sb.Append(item.ToString()+"\r\n");
			}
			return sb.ToString(0,sb.Length-2);
		}
	}

	/// <summary>
	/// IndexSet class.
	/// </summary>
	public class IndexSet : IEnumerable
	{
		private Int32 _indexNr;
		private Model _model;
		private IntPtr _hModel;
		String _indexName;
		String _collectName;
		/// <summary>
		/// Wrap width passed to the buffer builders in SetElements.
		/// </summary>
		private Int32 _wrapPos;
		private IndexDomains _indexDomains;
		private IndexElements _indexElements;
		private IndexType _type;
		private String _name;
		private String _declaration;
		LanguageType _lang;



		/// <summary>
		/// Domains and Elements are created once here and shared by every later call; Elements also
		/// carries the in-memory list for non-MPL models.
		/// </summary>
		public IndexSet(Int32 indexNr,Model model)
		{
			_indexNr = indexNr;
			_model   = model;
			_hModel  = model.hModel;
			_indexName = Mpllib.IndexGetName(_hModel,_indexNr);
			_collectName = String.Format("'{0}' indexset Elements",_indexName);
			_wrapPos = 50;
			_lang    = model.lang;
			_indexDomains  = new IndexDomains(indexNr,model);
			_indexElements = new IndexElements(indexNr,model);
		}

		/// <summary>
		/// Type, name and declaration are kept only for languages other than MPL; MPL reads them
		/// from the library.
		/// </summary>
		public IndexSet(IndexType type,String name,String declaration,Int32 indexNr,Model model):
			this(indexNr,model)
		{
			_type = type;
			_name = name;
			_declaration = declaration;
		}


		public IndexDomains Domains
		{
			get
			{
				return _indexDomains;
			}
		}

		public IndexElements Elements
		{
			get
			{
				return _indexElements;
			}
		}

		/// <summary>
		/// Under non-MPL models the count comes from the Elements list, so it reflects only
		/// elements added through Elements.Add.
		/// </summary>
		public Int32 Count
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						return Mpllib.IndexGetElementCount(_hModel,_indexNr);
					default:
						return _indexElements.Count;
				}
			}
		}

		public String Declaration
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						return Mpllib.IndexGetDeclaration(_hModel,_indexNr);
					default:
						return _declaration;
				}			
			}
		}

		public Int32 DomainCount
		{
			get
			{
				return Mpllib.IndexDomainGetCount(_hModel,_indexNr);

			}
		}

		public Int32 IndexNr
		{
			get
			{
				return _indexNr;
			}
		}

		public String Name
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						return Mpllib.IndexGetName(_hModel,_indexNr);
					default:
						return _name;
				}			
			}
		}

		public IndexType Type
		{
			get
			{
				switch(_lang)
				{
					case LanguageType.MPL:
						return (IndexType)Mpllib.IndexGetType(_hModel,_indexNr);
					default:
						return _type;
				}			
			}
		}

		/// <summary>
		/// Sends the numeric low and high bounds straight to the library and passes its success
		/// flag back.
		/// </summary>
		public Boolean SetNumberRange(Int32 loRange,Int32 hiRange)
		{
			return Mpllib.ModelSetIndexNumRange(_hModel,_indexNr, loRange, hiRange);
		}

		/// <summary>
		/// A null list returns false before anything is sent.
		/// </summary>
		public Boolean SetElements(System.Collections.IEnumerable elementList)
		{
			if (elementList == null) return false;
			Int32 nrValues;
			DataValueType dataValueType;

			// One pass builds the wrapped text buffer and reports both the number of values and
			// whether they are all integers or all strings.
			String buffer = Utils._buildIndexElementListString(elementList,_wrapPos,out nrValues,out dataValueType);

			switch (dataValueType)
			{
				case DataValueType.Integer:				
					// Integer lists are converted again to an array; the count from the first pass
					// is sent with it.
					Int32[] numValues = Utils._convertToIntArray(elementList);
					return Mpllib.ModelSetIndexNumSet(_hModel,_indexNr, numValues, nrValues);
				case DataValueType.String:
					return Mpllib.ModelSetIndexNameSetStr(_hModel,_indexNr, buffer, nrValues);
				default:
					String methodStr = String.Format("{0}.SetElements(elementList)",Name);
					// Mixed or other element types are reported through the model's add-error
					// handler and the call returns false.
					_model._handleModelAddError(methodStr,"The index element list argument must contain either integer or strings only.");
					return false;
			}

		}

		public Boolean SetElements(Int32[] numValues)
		{
			// The array length is sent as the element count.
			return Mpllib.ModelSetIndexNumSet(_hModel,_indexNr, numValues, numValues.Length);
		}


		public Boolean SetElements(String[] nameValues)
		{
			// Names are joined into one buffer wrapped at _wrapPos before being sent with their
			// count.
			String buffer = Utils._convertToStrBuffer(nameValues,_wrapPos);
			return Mpllib.ModelSetIndexNameSetStr(_hModel,_indexNr, buffer, nameValues.Length);
		}
		
		#region IndexElements Collection
		// indexer declaration

		public IndexElement this[Int32 elementNumber]
		{
			// Unlike Elements[...], this always builds a new element from the library number after
			// a 1..Count check, whatever the model language.
			get
			{
				Utils._validateCollectIndexIntRange(elementNumber,_collectName,1,this.Count);
				return new IndexElement(elementNumber,_indexNr,_model);
			}
		}
		
		public IndexElement this[String elementName]
		{
			get
			{
				Int32 elementNr = Mpllib.IndexElementLocateSubscrStr(_hModel,_indexNr,elementName);
				Utils._validateCollectIndexStrName(elementName,_collectName,"index element",(elementNr>0));
				return new IndexElement(elementNr,_indexNr,_model);
			}
		}
		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Yields new elements for positions 1..Count, built the same way for every language.
		/// </summary>
		System.Collections.IEnumerator IEnumerable.GetEnumerator() 
		{
			for (Int32 i=0; i<this.Count; i++)
			{
				yield return new IndexElement(i+1,_indexNr,_model);
			}
		}

		#endregion

		/// <summary>
		/// Returns a string representation of the IndexSet.
		/// </summary>
		public override String ToString()
		{
			// An index set prints as its declaration.
			return Declaration;
		}
	}
}
