using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// A collection of <see cref="Model"/> objects of an MPL system.
    /// </summary>
    public class Models : IEnumerable
    {
        private OptiMax _optimax;
        private IntPtr _hMpl;
        /// <summary>
        /// Models live only in this list, in the order they were added; list position + 1 is the
        /// model number.
        /// </summary>
        private List<Model> _list;

        /// <summary>
        /// Creates a collection of models contained by an MPL system.
        /// </summary>
        public Models(OptiMax optimax)
        {
            _optimax = optimax;
            _hMpl = optimax.hMpl;
            _list = new List<Model>();
        }

        /// <summary>
        /// As an integer, the number of models en the <see cref="Models"/> collection.
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Adds a new empty model.
        /// </summary>
        public Model Add(string modelName)
        {
            // An existing name, compared without case, returns the existing model instead of
            // adding a second one.
            int modelNr = Locate(modelName);
            if (modelNr > 0)
            {
                return _list[modelNr - 1];
            }
            // Only this overload asks the engine for a handle; the model gets it together with the
            // MPL language type.
            IntPtr hModel = Mpllib.AddModel(_hMpl, modelName);
            Model newModel = new Model(modelName, hModel, _optimax, LanguageType.MPL);
            _list.Add(newModel);
            return newModel;
        }

        /// <summary>
        /// Adds a new empty model in the specified language; if not MPL, the model will not be internally accessible.
        /// </summary>
        public Model Add(string modelName, LanguageType lang)
        {
            int modelNr = Locate(modelName);
            if (modelNr > 0)
                return _list[modelNr - 1];
            // MPL requests go through the single-argument Add so they get an engine handle; other
            // languages get a model without one.
            if (lang == LanguageType.MPL)
                return Add(modelName);
            Model newModel = new Model(modelName, _optimax, lang);
            _list.Add(newModel);
            return newModel;
        }

        /// <summary>
        /// Returns the 1-based index of the specified model in the <see cref="Models"/> collection or 0 iff no match is
        /// found.
        /// </summary>
        public int Locate(string modelName)
        {
            int modelNr = 0;
            foreach (Model model in _list)
            {
                modelNr++;
                // Names match without case, so "Prod" and "PROD" are the same model; the first
                // match wins.
                if (model.Name.ToUpper() == modelName.ToUpper())
                {
                    // A match at the first list entry gives 1, so 0 can mean no match.
                    return modelNr; // = index as 1-based list
                }
            }
            return 0;
        }

        /// <summary>
        /// Indexer that returns the specified model in the <see cref="Models"/> collection.
        /// </summary>
        public Model this[int modelNumber]
        {
            get
            {
                // modelNumber is 1-based, checked against Count before indexing list position
                // modelNumber - 1.
                Utils._validateCollectIndexIntRange(modelNumber, "Models", 1, Count);
                return _list[modelNumber - 1];
            }
        }

        /// <summary>
        /// Indexer that returns the specified model in the <see cref="Models"/> collection.
        /// </summary>
        public Model this[string modelName]
        {
            get
            {
                foreach (Model model in _list)
                {
                    if (model.Name.ToUpper() == modelName.ToUpper())
                    {
                        return model;
                    }
                }
                // The return of null after this call is reached only if the invalid-name handler
                // does not throw.
                Utils._invalidCollectIndexStrName(modelName, "Models", "model");
                return null;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the models in the <see cref="Models"/> collection.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // This iterates the list directly, so adding a model while enumerating makes the list
            // enumerator throw.
            foreach (Model model in _list)
            {
                yield return model;
            }
        }

        /// <summary>
        /// A string with the names of the models.
        /// </summary>
        public override string ToString()
        {
            if (Count == 0)
            {
                return "No Models defined";
            }
            StringBuilder sb = new StringBuilder();
            foreach (Model model in _list)
            {
                sb.Append(model.ToString() + "\r\n");
            }
            // Drops the final "\r\n"; the empty case already returned above, so the buffer holds
            // at least one entry.
            return sb.ToString(0, sb.Length - 2);
        }
    }
}
