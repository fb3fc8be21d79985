using System;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// An MPL matrix object that represents the sparse matrix formulation of an MPL model.
    /// </summary>
    public class Matrix
    {
        private Model _model;
        private IntPtr _hModel;
        private Constraints _constraints;
        private Variables _variables;

        /// <summary>
        /// Creates an object representing the sparse matrix of an MPL model.
        /// </summary>
        public Matrix(Model model)
        {
            _model = model;
            _hModel = model.hModel;
            // The constraint and variable collections are built once and shared; the nonzero views
            // below are built anew on each access.
            _constraints = new Constraints(model);
            _variables = new Variables(model);
        }

        /// <summary>
        /// Returns a <see cref="Constraints"/> object representing the constraints of the sparse matrix.
        /// </summary>
        public Constraints Constraints
        {
            get { return _constraints; }
        }

        /// <summary>
        /// Returns a <see cref="NonzeroConstraints"/> object representing the nonzero coefficient rows of the sparse matrix.
        /// </summary>
        public NonzeroConstraints NonzeroConstraints
        {
            get { return new NonzeroConstraints(_model); }
        }

        /// <summary>
        /// Returns a <see cref="NonzeroVariables"/> object representing the columns of the sparse matrix.
        /// </summary>
        public NonzeroVariables NonzeroVariables
        {
            get { return new NonzeroVariables(_model); }
        }

        /// <summary>
        /// Returns a <see cref="Variables"/> object representing the variables of the sparse matrix.
        /// </summary>
        public Variables Variables
        {
            get { return _variables; }
        }

        /// <summary>
        /// As an integer, the number of constraints and macros in the matrix.
        /// </summary>
        public int ConCount
        {
            // This count covers macros as well as constraints, so it is also the upper bound for
            // integer constraint numbers.
            get { return Mpllib.MatrixGetConstraintCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of constraints with comparison "=" in the matrix.
        /// </summary>
        public int ConEqualCount
        {
            get { return Mpllib.MatrixGetConEqualCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of constraints with comparison ">" or ">=" in the matrix.
        /// </summary>
        public int ConGreaterThanCount
        {
            get { return Mpllib.MatrixGetConGreaterThanCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of constraints with comparison "<" or "<=" in the matrix.
        /// </summary>
        public int ConLessThanCount
        {
            get { return Mpllib.MatrixGetConLessThanCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of constraints with nonlinear terms in the matrix.
        /// </summary>
        public int ConNonlinearCount
        {
            get { return Mpllib.MatrixGetConNonlinearCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of range constraints (without "slack") in the matrix.
        /// </summary>
        public int ConRangeCount
        {
            get { return Mpllib.MatrixGetConRangeCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of constraints with a specified nonzero right-hand side in the matrix.
        /// </summary>
        public int ConRHSCount
        {
            get { return Mpllib.MatrixGetConRHSCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of constraints with a stage specification in the matrix.
        /// </summary>
        public int ConStageCount
        {
            get { return Mpllib.MatrixGetConStageCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of constraints with nonzero coefficients in the matrix.
        /// </summary>
        public int ConUsedCount
        {
            get { return Mpllib.MatrixGetConUsedCount(_hModel); }
        }

        /// <summary>
        /// As a double, the number of nonzeros in the sparse matrix divided by the total number of constraint/variable
        /// combinations.
        /// </summary>
        public double Density
        {
            get { return Mpllib.MatrixGetDensity(_hModel); }
        }

        /// <summary>
        /// As a bool, whether the matrix is currently synchronized with respect to sets.
        /// </summary>
        public bool IsSynchronized
        {
            get { return Mpllib.MatrixIsSynchronized(_hModel); }
            // The setter passes the flag to the engine; the getter reads the engine's state rather
            // than a cached copy.
            set { Mpllib.MatrixSetSynchronized(_hModel, value); }
        }

        /// <summary>
        /// As an integer, the number of nonzero coefficients in the matrix.
        /// </summary>
        public int NonzeroCount
        {
            get { return Mpllib.MatrixGetNonzeroCount(_hModel); }
        }

        /// <summary>
        /// As a double, the objective constant value defined in the model.
        /// </summary>
        public double ObjectConst
        {
            get { return Mpllib.MatrixGetObjectConst(_hModel); }
            set { Mpllib.MatrixSetObjectConst(_hModel, value); }
        }

        /// <summary>
        /// As a string, the name of the objective of the matrix.
        /// </summary>
        public string ObjectName
        {
            get { return Mpllib.MatrixGetObjectName(_hModel); }
            set { Mpllib.MatrixSetObjectName(_hModel, value); }
        }

        /// <summary>
        /// As an enumeration, the sense (Max or Min) of the matrix objective function of the matrix.
        /// </summary>
        public ObjectSense ObjectSense
        {
            get
            {
                // Any state other than maximize reads as Minimize, so there is no third value.
                if (Mpllib.MatrixIsObjectMaximize(_hModel))
                {
                    return ObjectSense.Maximize;
                }
                else
                {
                    return ObjectSense.Minimize;
                }
            }
            // Setting Minimize sends false, which the getter then maps back to Minimize.
            set { Mpllib.MatrixSetObjectMaximize(_hModel, value == ObjectSense.Maximize); }
        }

        /// <summary>
        /// As an integer, the number of quadratic terms in the objective of the matrix.
        /// </summary>
        public int ObjectQuadCount
        {
            get { return Mpllib.MatrixGetObjectQuadCount(_hModel); }
        }

        /// <summary>
        /// As a string, the name of the coefficient matrix of the matrix.
        /// </summary>
        public string Title
        {
            get { return Mpllib.MatrixGetTitle(_hModel); }
            set { Mpllib.MatrixSetTitle(_hModel, value); }
        }

        /// <summary>
        /// As an integer, the number of variables with binary type in the matrix.
        /// </summary>
        public int VarBinaryCount
        {
            get { return Mpllib.MatrixGetVarBinaryCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables and macros in the matrix.
        /// </summary>
        public int VarCount
        {
            // This count covers macros as well as variables, so it is also the upper bound for
            // integer variable numbers.
            get { return Mpllib.MatrixGetVariableCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables with relaxed variable type in the matrix.
        /// </summary>
        public int VarFreeCount
        {
            get { return Mpllib.MatrixGetVarFreeCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables with a specified initial value in the matrix.
        /// </summary>
        public int VarInitCount
        {
            get { return Mpllib.MatrixGetVarInitCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables with integer type in the matrix.
        /// </summary>
        public int VarIntegerCount
        {
            get { return Mpllib.MatrixGetVarIntegerCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables with nondefault lower bound in the matrix.
        /// </summary>
        public int VarLowerBoundCount
        {
            get { return Mpllib.MatrixGetVarLowerCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables that appear in nonlinear terms in the matrix.
        /// </summary>
        public int VarNonlinearCount
        {
            get { return Mpllib.MatrixGetVarNonlinearCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables with nonzero coefficients in the matrix objective.
        /// </summary>
        public int VarObjectCount
        {
            get { return Mpllib.MatrixGetVarObjectCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables prioritized in the matrix.
        /// </summary>
        public int VarPriorityCount
        {
            get { return Mpllib.MatrixGetVarPriorityCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables whose value must be greater than a low positive bound or be zero in
        /// the matrix.
        /// </summary>
        public int VarSemiContCount
        {
            get { return Mpllib.MatrixGetVarSemiContCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables prioritized in a special ordered set (SOS) of the matrix.
        /// </summary>
        public int VarSosCount
        {
            get { return Mpllib.MatrixGetVarSosCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables with a stage specification in the matrix.
        /// </summary>
        public int VarStageCount
        {
            get { return Mpllib.MatrixGetVarStageCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables with nondefault finite upper bound in the matrix.
        /// </summary>
        public int VarUpperBoundCount
        {
            get { return Mpllib.MatrixGetVarUpperCount(_hModel); }
        }

        /// <summary>
        /// As an integer, the number of variables with nonzero coefficients in the matrix.
        /// </summary>
        public int VarUsedCount
        {
            get { return Mpllib.MatrixGetVarUsedCount(_hModel); }
        }

        // The first 'constraint' argument of property Value and the methods GetValue and SetValue.
        private int _getObjectConNr(object con) // object is string or Constraint
        {
            // A Variable passed as the constraint argument is rejected first, so the message can
            // name it as the wrong kind of object.
            if (con is Variable)
            {
                throw new MatrixArgNotValidTypeException("first", ((Variable)con).Name, con.GetType().Name, "constraint", "Constraint");
            }
            int conNr;
            // Integer arguments are 1-based constraint numbers, checked against ConCount before
            // use.
            if (Utils._isIntegerType(con))
            {
                conNr = (int)con;
                // An out-of-range number fails here, before the engine is called.
                Utils._validateCollectIndexIntRange(conNr, "Constraints", 1, ConCount);
            }
            else if (Utils._isStringType(con))
            {
                // (No need to check for macro: only reg and sos constraints can have nonzero coefficients in the matrix.)
                conNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, con.ToString(), (int)SymbolType.PlainCon);
                // Plain constraint names are looked up first; only when that fails is the name
                // looked up among all constraints, which include the vectors' elements.
                if (conNr <= 0)
                    conNr = Mpllib.ConstraintLocateName(_hModel, con.ToString());
                Utils._validateCollectIndexStrName(con.ToString(), "Constraints", "constraint", conNr > 0);
            }
            else if (con is Constraint)
            {
                // A Constraint object supplies its own number with no range check here.
                conNr = ((Constraint)con).ConNr;
            }
            else
            {
                // Any other argument type, such as a double, ends here.
                throw new MatrixArgNotValidTypeException("first", con.ToString(), con.GetType().Name, "constraint", "Constraint");
            }
            return conNr;
        }

        // The second 'variable' argument of property Value and the methods GetValue and SetValue.
        private int _getObjectVarNr(object var) // object is string or Variable
        {
            // A Constraint passed as the variable argument is rejected first, matching the check
            // on the constraint side.
            if (var is Constraint)
            {
                throw new MatrixArgNotValidTypeException("second", ((Constraint)var).Name, var.GetType().Name, "variable", "Variable");
            }
            int varNr;
            // Integer arguments are 1-based variable numbers, checked against VarCount before use.
            if (Utils._isIntegerType(var))
            {
                varNr = (int)var;
                Utils._validateCollectIndexIntRange(varNr, "Variables", 1, VarCount);
            }
            else if (Utils._isStringType(var))
            {
                // (No need to check for macro: only variables can have nonzero coefficients in the matrix.)
                varNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, var.ToString(), (int)SymbolType.PlainVar);
                // Symbol-table lookup comes first; when that fails the name is looked up with the
                // engine's VariableLocateName call.
                if (varNr <= 0)
                    varNr = Mpllib.VariableLocateName(_hModel, var.ToString());
                Utils._validateCollectIndexStrName(var.ToString(), "Variables", "variable", varNr > 0);
            }
            else if (var is Variable)
            {
                // A Variable object supplies its own number with no range check here.
                varNr = ((Variable)var).VarNr;
            }
            else
            {
                throw new MatrixArgNotValidTypeException("second", var.ToString(), var.GetType().Name, "variable", "Variable");
            }
            return varNr;
        }

        /// <summary>
        /// For the specified constraint and variable the matrix coefficient (as a double) at the intersection of the
        /// constraint and variable (i.e. in the constraint row and variable column).
        /// </summary>
        public double Value(object constraint, object variable)
        {
            // The constraint argument is resolved before the variable, so when both are invalid
            // the constraint error is raised.
            int conNr = _getObjectConNr(constraint);
            int varNr = _getObjectVarNr(variable);
            return Mpllib.MatrixGetNonzeroValue(_hModel, conNr, varNr);
        }

        /// <summary>
        /// A function that returns the matrix coefficient (as a double) for the specified constraint and variable.
        /// </summary>
        public double GetValue(object constraint, object variable)
        {
            int conNr = _getObjectConNr(constraint);
            int varNr = _getObjectVarNr(variable);
            return Mpllib.MatrixGetNonzeroValue(_hModel, conNr, varNr);
        }

        /// <summary>
        /// A function that sets the coefficient of between the specified constraint and variable, returning true if and
        /// only if the operation succeeds.
        /// </summary>
        public bool SetValue(object constraint, object variable, double value)
        {
            int conNr = _getObjectConNr(constraint);
            int varNr = _getObjectVarNr(variable);
            // Unlike the indexer setter, this returns the engine's success flag to the caller.
            return Mpllib.MatrixSetNonzeroValue(_hModel, conNr, varNr, value);
        }

        /// <summary>
        /// The indexer that get/sets the matrix coefficient (as a double) for the specified constraint and variable.
        /// </summary>
        public double this[object constraint, object variable] // can also be used for setter: use SetValue for greater intensional clarity
        {
            get
            {
                int conNr = _getObjectConNr(constraint);
                int varNr = _getObjectVarNr(variable);
                return Mpllib.MatrixGetNonzeroValue(_hModel, conNr, varNr);
            }
            set
            {
                int conNr = _getObjectConNr(constraint);
                int varNr = _getObjectVarNr(variable);
                // The engine's success flag is dropped here; SetValue is the only way to learn
                // whether the write worked.
                Mpllib.MatrixSetNonzeroValue(_hModel, conNr, varNr, value);
            }
        }

        /// <summary>
        /// A string with a display of the non-default properties and sizes of the matrix.
        /// </summary>
        public override string ToString()
        {
            // Mirrors the Title and objective settings, then adds integer, binary, nonlinear and
            // stage counts only when they are above zero.
            StringBuilder sb = new StringBuilder();
            sb.Append("Title:        " + Title + "\r\n");
            sb.Append("Objective:    " + (ObjectSense == ObjectSense.Maximize ? "MAX " : "MIN "));
            sb.Append(ObjectName + "\r\n");
            sb.Append("Constraints:  " + ConCount.ToString() + "\r\n");
            sb.Append("Variables:    " + VarCount.ToString() + "\r\n");
            if (VarIntegerCount > 0)
            {
                sb.Append("Integers:     " + VarIntegerCount.ToString() + "\r\n");
            }
            if (VarBinaryCount > 0)
            {
                sb.Append("Binaries:     " + VarBinaryCount.ToString() + "\r\n");
            }
            if (VarNonlinearCount > 0)
            {
                sb.Append("Nonlinear:    " + VarNonlinearCount.ToString() + "\r\n");
            }
            if (VarStageCount > 0)
            {
                sb.Append("Stages:       " + VarStageCount.ToString() + "\r\n");
            }
            sb.Append("Nonzeros:     " + NonzeroCount.ToString() + "\r\n");
            // At least one line is always appended, so trimming the final "\r\n" cannot go past
            // the start of the buffer.
            return sb.ToString(0, sb.Length - 2);
        }
    }
}
