/*
 * Gives access to the single objective of an optimization model through the native library, using
 * the model handle taken from a Model. Objectives works as a collection that holds at most one
 * entry: it counts one objective when the model's objective name is non-empty, and its indexers
 * and enumerator hand out Objective wrappers numbered from 1. Add forwards the objective name,
 * sense and expression to the library for MPL models, and passes a shortened description of a
 * failed call to the model's error handler. Objective reads and writes name, constant and sense
 * straight through the same handle, so nothing is cached on the .NET side.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace Zalrivio.OptiMax {
    /// <summary>
    /// Every property reads from or writes to the model handle, so each Objective made for the same
    /// model shows the same library data, and the stored number is only returned by ObjectNr.
    /// </summary>
    public class Objective {
        private int _objectNr;
        private Model _model;
        private IntPtr _hModel;
        public Objective(int objectNr, Model model) {
            _objectNr = objectNr;
            _model = model;
            _hModel = model.hModel;
        }
        #region Properties
        public int Count {
            get { return Mpllib.MatrixGetVarObjectCount(_hModel); }
        }
        public string Name {
            get { return Mpllib.MatrixGetObjectName(_hModel); }
            set { Mpllib.MatrixSetObjectName(_hModel, value); }
        }
        public double ObjectConst {
            get { return Mpllib.MatrixGetObjectConst(_hModel); }
            set { Mpllib.MatrixSetObjectConst(_hModel, value); }
        }
        /// <summary>
        /// Objective number (1-Objectives.Count).
        /// </summary>
        public int ObjectNr {
            get { return _objectNr; }
        }
        public int QuadCount {
            get { return Mpllib.MatrixGetObjectQuadCount(_hModel); }
        }
        /// <summary>
        /// The library only reports whether the objective maximizes, so any other state reads as
        /// Minimize, and the setter passes true only for Maximize.
        /// </summary>
        public ObjectSense Sense {
            get {
                if (Mpllib.MatrixIsObjectMaximize(_hModel))
                    return ObjectSense.Maximize;
                else
                    return ObjectSense.Minimize;
            }
            set {
                Mpllib.MatrixSetObjectMaximize(_hModel, (value == ObjectSense.Maximize));
            }
        }
        #endregion

        #region Standard .NET public overridden methods
        /// <summary>
        /// An empty name counts as no objective; for example a maximized objective named "profit"
        /// prints as "MAX profit".
        /// </summary>
        public override string ToString() {
            if (Name.Length == 0)
                return "No Objective defined";
            if (Sense == ObjectSense.Maximize)
                return "MAX " + Name;
            return "MIN " + Name;
        }
        #endregion
    }

    public class Objectives : IEnumerable {
        private Model _model;
        private IntPtr _hModel;
        private LanguageType _lang;
        public Objectives(Model model) {
            _model = model;
            _hModel = model.hModel;
            _lang = model.lang;
        }

        #region Properties
        /// <summary>
        /// Whether an objective exists is judged only by a non-empty name, so the count is always 0
        /// or 1.
        /// </summary>
        public int Count {
            get {
                if (Mpllib.MatrixGetObjectName(_hModel).Length == 0)
                    return 0;
                return 1;
            }
        }
        #endregion
        #region Method Arguments
        string _getObjectSenseArg(ObjectSense objectSense) {
            if (objectSense == ObjectSense.Maximize)
                return "sense=MAX";
            else
                return "sense=MIN";
        }
        /// <summary>
        /// Keeps error text short: an expression of up to 40 characters is shown whole, and a
        /// 55-character one shows its first 40 characters followed by "...".
        /// </summary>
        string _getObjectExprArg(string objectExpr) {
            return String.Format(", ojbectExpr='{0}'", (objectExpr.Length <= 40) ?
                    objectExpr : objectExpr.Substring(0, 40) + "...");
        }
        #endregion MethodArguments
        #region Methods
        /// <summary>
        /// Only MPL models reach the library; for any other language no objective is added and null
        /// is returned.
        /// </summary>
        public Objective Add(string objectName, ObjectSense objectSense, string objectExpr) {
            switch (_lang) {
                case LanguageType.MPL: {
                        int objectNr = Mpllib.ModelAddObjective(_hModel, objectName,
                            (int)objectSense, objectExpr);
                        // A returned number of 0 means the library refused the objective.
                        if (objectNr == 0) {
                            string arguments = String.Format(
                                "Objectives.Add('{0}'{1}{2})",
                                objectName, _getObjectSenseArg(objectSense),
                                _getObjectExprArg(objectExpr));
                            // The call description goes to the model's error handler, and null is
                            // returned if that handler returns.
                            _model._handleModelAddError(arguments);
                            return null;
                        }
                        return new Objective(objectNr, _model);
                    }
                default:
                    return null;
            }
        }
        public Objective Add(string objectName, string objectSense, string objectExpr) {
            string sense = objectSense.ToUpper(); ObjectSense objectSenseNr = ObjectSense.Minimize;
            // The sense text is compared in upper case, so "max", "Maximise" and "MAXIMIZE" all
            // mean Maximize. Unrecognised text falls back to Minimize, and if no expression was
            // given it is used as the expression, so Add("cost", "x + y", "") adds a minimized
            // objective with expression "x + y".
            if (sense == "MAX" || sense == "MAXIMIZE" || sense == "MAXIMISE")
                objectSenseNr = ObjectSense.Maximize;
            else if (sense == "MIN" || sense == "MINIMIZE" || sense == "MINIMISE")
                objectSenseNr = ObjectSense.Minimize;
            else if (objectExpr == "")
                objectExpr = objectSense;
            return this.Add(objectName, objectSenseNr, objectExpr);
        }
        public Objective Add(string objectName, string objectExpr) {
            return this.Add(objectName, ObjectSense.Minimize, objectExpr);
        }
        public Objective Add(string objectName, ObjectSense objectSense) {
            return this.Add(objectName, objectSense, "");
        }
        public Objective Add(string objectName) {
            return this.Add(objectName, ObjectSense.Minimize, "");
        }
        /// <summary>
        /// With no arguments the objective is named "obj", minimized, with an empty expression.
        /// </summary>
        public Objective Add() {
            return this.Add("obj", ObjectSense.Minimize, "");
        }
        #endregion
        #region Index Properties
        /// <summary>
        /// Compares the exact model objective name with ordinal, case-sensitive string equality and
        /// returns 1 on a match, otherwise 0.
        /// </summary>
        public int Locate(string objectName) {
            if (Mpllib.MatrixGetObjectName(_hModel) != objectName)
                return 0;
            return 1;
        }
        public Objective this[int objectNumber] {
            get {
                // Valid numbers run from 1 to Count, so with no objective the range is 1 to 0 and
                // every index fails this check.
                Utils._validateCollectIndexIntRange(objectNumber, "Objectives", 1, Count);
                return new Objective(objectNumber, _model);
            }
        }
        public Objective this[string objectName] {
            get {
                int nr = this.Locate(objectName);
                // A name is accepted only when Locate found it, and the returned wrapper then
                // carries number 1.
                Utils._validateCollectIndexStrName(objectName, "Objectives", "objective", (nr > 0));
                return new Objective(nr, _model);
            }
        }
        #endregion
        #region Standard Interface IEnumerable public overload methods
        IEnumerator IEnumerable.GetEnumerator() {
            // Count is read again on each step, which here means 0 or 1 iterations with objective
            // number 1.
            for (int i = 0; i < Count; i++)
                yield return new Objective(i + 1, _model);
        }
        #endregion
        #region Standard .NET public overridden methods
        public override string ToString() {
            if (Count == 0)
                return "No Objectives defined";
            StringBuilder strbld = new StringBuilder();
            foreach (Objective objective in this)
                strbld.Append(objective.ToString() + "\r\n");
            // Each entry ends with "\r\n"; the last two characters are dropped so the text has no
            // trailing line break.
            return strbld.ToString(0, strbld.Length - 2);
        }
        #endregion
    }
}
