/*
 * Wraps a native library handle obtained from Mpllib and exposes it to .NET callers. The
 * constructor initialises the library, then builds the Languages, Solvers, Models and ModelOptions
 * wrappers, each given this instance. Most properties and methods forward _hMpl to a single Mpllib
 * call. The Solver property works only after a default solver handle is set, normally by
 * ScanForSolvers.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace Zalrivio.OptiMax {
    public class OptiMax {
        private Languages _languages;
        private Solvers _solvers;
        private Models _models;
        private ModelOptions _modelOptions;
        /// <summary>
        /// Default solver handle; it stays IntPtr.Zero until ScanForSolvers finds a solver or the
        /// internal hSolver setter assigns one.
        /// </summary>
        private IntPtr _hSolver;
        private IntPtr _hMpl;
        #region Constructors
        /// <summary>
        /// _hMpl is obtained before the wrapper objects are built, passing the current process
        /// handle and an empty string to InitLibrary.
        /// </summary>
        public OptiMax() {
            IntPtr hMplConsole = System.Diagnostics.Process.GetCurrentProcess().Handle;
            _hMpl = Mpllib.InitLibrary(hMplConsole, "");
            _languages = new Languages(this);
            _solvers = new Solvers(this);
            _models = new Models(this);
            _modelOptions = new ModelOptions(this);
            _hSolver = IntPtr.Zero;
        }
        #endregion
        #region Properties
        public Models Models {
            get { return _models; }
        }
        public ModelOptions Options {
            get { return _modelOptions; }
        }
        public Solvers Solvers {
            get { return _solvers; }
        }
        /// <summary>
        /// Each read builds a new Solver around the same handle, and throws
        /// NoDefaultSolverException while no default solver is set.
        /// </summary>
        public Solver Solver {
            get {
                if (_hSolver == IntPtr.Zero)
                    throw new NoDefaultSolverException();
                return new Solver(_hSolver, this);
            }
        }
        public string BinDirectory {
            get { return Mpllib.GetBinDir(_hMpl); }
        }
        public string FullVersionStr {
            get { return Mpllib.GetFullVersionStr(_hMpl); }
        }
        public IntPtr hMpl {
            get { return _hMpl; }
        }
        public string HomeDirectory {
            get { return Mpllib.GetHomeDir(_hMpl); }
        }
        /// <summary>
        /// Returns the same value as HomeDirectory.
        /// </summary>
        public string HomeDir {
            get { return this.HomeDirectory; }
        }
        /// <summary>
        /// The internal setter lets other types in this assembly replace the default solver handle.
        /// </summary>
        internal IntPtr hSolver {
            get { return _hSolver; }
            set { _hSolver = value; }
        }
        public string ModelDirectory {
            get { return Mpllib.GetModelDir(_hMpl); }
        }
        public string PlatformStr {
            get { return Mpllib.GetPlatformStr(_hMpl); }
        }
        public int VersionNumber {
            get { return Mpllib.GetVersionNumber(_hMpl); }
        }
        public string VersionStr {
            get { return Mpllib.GetVersionStr(_hMpl); }
        }
        #endregion
        #region Methods
        public bool ReadInitFile(string filename) {
            return Mpllib.ReadInitFile(_hMpl, filename);
        }
        public bool ReadProjectFile(string filename) {
            return Mpllib.ReadProjectFile(_hMpl, filename);
        }
        /// <summary>
        /// Picks the solver at index 1 as default: with a count of 3, GetSolver(_hMpl, 1) is used.
        /// With a count of 0, _hSolver keeps its previous value.
        /// </summary>
        public void ScanForSolvers() {
            Mpllib.ScanForSolvers(_hMpl);
            if (Mpllib.GetSolverCount(_hMpl) > 0)
                _hSolver = Mpllib.GetSolver(_hMpl, 1);
        }
        public bool WriteInitFile(string filename) {
            return Mpllib.WriteInitFile(_hMpl, filename);
        }
        public bool WriteProjectFile(string filename) {
            return Mpllib.WriteProjectFile(_hMpl, filename);
        }
        #endregion
        #region Standard .NET public overridden methods
        /// <summary>
        /// Makes two native calls, FullVersionStr and PlatformStr, to build the text.
        /// </summary>
        public override string ToString() {
            return "MPL OptiMax Library for .Net - Version: " + this.FullVersionStr +
                "  (" + this.PlatformStr + ")";
        }
        #endregion
    }
}
