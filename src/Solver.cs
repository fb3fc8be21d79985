using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// A collection of <see cref="SolverOption"/> objects.
	/// </summary>
	public class SolverOptions : IEnumerable
	{
		private Solver _solver;
		private IntPtr _hSolver;
		private String _solverName;
		private String _collectName;


		//
		//
		// constructor
		//
		//

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="solver">the Solver object</param>
		public SolverOptions(Solver solver)
		{
			_solver = solver;
			_hSolver = solver.hSolver;
			// The solver name is read only once, so the collection name used in error messages
			// stays fixed for the life of this object.
			_solverName = Mpllib.SolverGetName(_hSolver);
			_collectName = String.Format("{0} solver Options", _solverName);
		}

		/// <summary>
		/// Returns <see cref="SolverChangedOptions"/>
		/// with information about which solver options have
		/// been provided by the user.
		/// </summary>
		public SolverChangedOptions Changed
		{
			// A new SolverChangedOptions is built on every read of this property; nothing is
			// cached here.
			get { return new SolverChangedOptions(_solver); }
		}

		//
		//
		// Count (property)
		//
		//

		/// <summary>
		/// Returns the number of Solver Options.
		/// </summary>
		public int Count
		{
			// The count is asked of the library on every read, so it follows the library's current
			// option list rather than a snapshot.
			get { return Mpllib.SolverGetOptionCount(_hSolver); }
		}

		//
		//
		// Locate (method)
		//
		//
		/// <summary>
		/// Returns the 1-based index number for the solver option of interest
		/// based on the solver option name.
		/// </summary>
		/// <param name="optionName">solver option name</param>
		/// <returns>1-based index number</returns>
		public int Locate(String optionName)
		{
			int optionNr = Mpllib.SolverGetOptionNrByName(_hSolver, optionName);
			// Any zero or negative number from the library is reported as 0, meaning not found,
			// since valid option numbers start at 1.
			if (optionNr <= 0)
			{
				return 0;
			}
			return optionNr;
		}


		//
		//
		// indexed (property)
		//
		//

		/// <summary>
		/// Returns the specified SolverOption[] object given its 1-based index number.
		/// </summary>
		/// <param name="optionNumber">1-based index number</param>
		/// <returns>The <see cref="SolverOption"/> object.</returns>
		public SolverOption this[int optionNumber]
		{
			get
			{
				// are arguments provided okay
				Utils._validateCollectIndexIntRange(optionNumber, _collectName, 1, this.Count);

				// The range check above runs first, so an out-of-range number fails with a
				// collection error before the library is asked. An in-range number can still yield
				// a zero handle, and that case is checked on the next line.
				IntPtr hSolverOption = Mpllib.SolverGetOption(_hSolver, optionNumber);
				Utils._validateCollectOptionIndexNotValid(optionNumber, _collectName, (hSolverOption != IntPtr.Zero));
				return new SolverOption(hSolverOption, _hSolver);
			}
		}

		/// <summary>
		/// Returns the specified SolverOption[] object given its name.
		/// </summary>
		/// 
		/// <param name="optionName">name of the solver option</param>
		/// 
		/// <returns>
		/// The <see cref="SolverOption"/> object.
		/// </returns>
		/// 
		/// <exception cref="OptiMaxException">
		/// Thrown if the solver option name is not valid
		/// </exception>
		public SolverOption this[string optionName]
		{
			get
			{
				// A zero handle from the name lookup means the name is unknown, and the validator
				// below then reports it.
				IntPtr hSolverOption = Mpllib.SolverGetOptionByName(_hSolver, optionName);
				Utils._validateCollectIndexStrName(optionName, _collectName, "solver option", (hSolverOption != IntPtr.Zero));
				return new SolverOption(hSolverOption, _hSolver);
			}
		}


		//
		//
		// IEnumerable interface (method)
		//
		//

		/// <summary>
		/// This collection class supports the foreach command.
		/// </summary>
		/// <returns> IEnumerator </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// variables in the iterator...
			int solverOptionNr;   // 0,1,2,3,4...
			// Library option numbers are 1-based, so the 0-based loop counter is asked for as
			// counter + 1. Count is read again on every pass.
			IntPtr hSolverOption = IntPtr.Zero;

			// start the loop...
			for (solverOptionNr = 0; solverOptionNr < this.Count; solverOptionNr++)
			{
				// The next statement drives the foreach...
				hSolverOption = Mpllib.SolverGetOption(_hSolver, solverOptionNr + 1);
				// Each step yields a new SolverOption wrapping the handle for that number.
				yield return new SolverOption(hSolverOption, _hSolver);
			}
		}


		//
		//
		// ToString override
		//
		//

		/// <summary>
		/// Converts the variable to a string.
		/// </summary>
		/// <returns>Returns a string.</returns>
		public override string ToString()
		{
			// if none...
			if (this.Count == 0)
			{
				// The empty case returns here, so the trim below never runs on an empty builder,
				// where Length - 2 would be -2.
				return String.Format("No {0} Solver Options defined", _solver.Name);
			}

			// More efficient to use StringBuilder...
			StringBuilder sb = new StringBuilder();

			// uses the foreach interator...
			foreach (SolverOption so in this)
			{
				// Every entry ends with "\r\n", and the final ToString drops the last two
				// characters, so the text has no trailing line break.
				sb.Append(so.ToString() + "\r\n");
			}
			// remove the last \r\n...
			return (sb.ToString(0, sb.Length - 2));
		}
	}



	/// <summary>
	/// Represents a Solver object.
	/// </summary>
	public class Solver
	{
		private IntPtr _hSolver;
		private OptiMax _optimax;
		private SolverOptions _solverOptions;


		//
		//
		// constructor
		//
		//

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="hSolver">Handle to the solver.</param>
		/// <param name="optimax">Handle to the OptiMax object.</param>
		public Solver(IntPtr hSolver, OptiMax optimax)
		{
			_hSolver = hSolver;
			_optimax = optimax;
			// The SolverOptions constructor reads solver.hSolver, so _hSolver must be assigned
			// before this line.
			_solverOptions = new SolverOptions(this);
		}


		//
		//
		// Solver methods and properties...
		//
		//

		/// <summary>
		/// Returns the <see cref="SolverOptions"/> object.
		/// </summary>
		public SolverOptions Options
		{
			get { return _solverOptions; }
		}

		/// <summary>
		/// Returns the Solver file name.
		/// </summary>
		public string Filename
		{
			get { return Mpllib.SolverGetFilename(_hSolver); }
		}


		/// <summary>
		/// Returns the handle to the solver.
		/// </summary>
		public IntPtr hSolver
		{
			get { return _hSolver; }
		}


		/// <summary>
		/// Returns the Solver name.
		/// </summary>
		public string Name
		{
			get { return Mpllib.SolverGetName(_hSolver); }
		}


		/// <summary>
		/// Returns the Solver number.
		/// </summary>
		public int Nr
		{
			get { return Mpllib.SolverGetNr(_hSolver); }
		}


		/// <summary>
		/// Returns the Solver path name.
		/// </summary>
		public string Pathname
		{
			get { return Mpllib.SolverGetPathname(_hSolver); }
		}


		/// <summary>
		/// Returns the Solver version.
		/// </summary>
		public string VersionStr
		{
			get { return Mpllib.SolverGetVersionStr(_hSolver); }
		}





		//
		//
		// ToString override
		//
		//

		/// <summary>
		/// Converts the of interest to string.
		/// </summary>
		/// <returns>Returns a string.</returns>
		public override string ToString()
		{
			// More efficient than using "+" operator.  Single memory alignment...
			StringBuilder sb = new StringBuilder(this.Name.PadRight(10));

			// The name is padded to 10 and the version to 14, so the path starts at column 24. For
			// example, "CPLEX" takes 10 characters, then a 14-character version column. An empty
			// version still pads 14 spaces to keep the columns aligned.
			if (this.VersionStr.Length > 0)
			{
				sb.Append(this.VersionStr.PadRight(14));
			}
			else
			{
				sb.Append(" ".PadRight(14));
			}

			// The path is appended without padding, so a solver with no path ends in trailing
			// spaces.
			if (this.Pathname.Length > 0)
			{
				sb.Append(this.Pathname);
			}

			return sb.ToString();
		}
	}



	/// <summary>
	/// Represents the collection of <see cref="Solver"/> objects.
	/// </summary>
	public class Solvers : IEnumerable
	{
		private OptiMax _optimax;
		private IntPtr _hMpl;


		//
		//
		// constructor
		//
		//

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="optimax">Handle to the OptiMax object.</param>
		public Solvers(OptiMax optimax)
		{
			_optimax = optimax;
			// The model handle is copied once, and every later call in this collection uses the
			// copy.
			_hMpl = optimax.hMpl;
		}


		//
		//
		// Solvers methods and properties
		//
		//

		/// <summary>
		/// Returns the number of Solvers in the collection.
		/// </summary>
		public int Count
		{
			get { return Mpllib.GetSolverCount(_hMpl); }
		}


		/// <summary>
		/// Returns a <see cref="Solver"/> object which will be
		/// available for the execution of the next Optimize command.
		/// </summary>
		/// <param name="solverName">
		/// The name of the solver.
		/// </param>
		/// <returns>Returns <see cref="Solver"/>.</returns>
		/// <exception cref="CannotAddSolverException">
		/// Thrown if solver cannot be returned.
		/// </exception>
		public Solver Add(string solverName)
		{
			//
			// issue API function
			//
			IntPtr hSolver = Mpllib.AddSolver(_hMpl, solverName);
			// A zero handle means the library could not add the solver, and a
			// CannotAddSolverException naming it is thrown.
			if (hSolver == IntPtr.Zero)
			{
				throw new CannotAddSolverException(solverName);
			}
			// Only the first successful Add sets the OptiMax solver handle. Later Adds leave that
			// handle as it is.
			if (_optimax.hSolver == IntPtr.Zero)
			{
				// internally set the SolverHandle
				_optimax.hSolver = hSolver;
			}

			// return the new Solver object...
			return new Solver(hSolver, _optimax);
		}


		/// <summary>
		/// Returns the Solver number for the solver of interest
		/// based on the solver name.
		/// </summary>
		/// <param name="solverName">
		/// The name for the solver.
		/// </param>
		/// <returns>Returns the Solver number from the Solver object, or 0 if not found.</returns>
		/// <example>
		/// solverNr = solvers.Locate("CPLEX");
		/// Solver solver = solvers[solverNr];
		/// </example>
		public int Locate(string solverName)
		{
			IntPtr hSolver = Mpllib.GetSolverByName(_hMpl, solverName);
			if (hSolver == IntPtr.Zero)
			{
				return 0;
			}
			// The library's own solver number is returned, and 0 is returned when the name is not
			// found.
			return Mpllib.SolverGetNr(hSolver);
		}


		//
		//
		// indexed (property)
		//
		//

		/// <summary>
		/// Returns the specified Solver[] object given its 1-based index number.
		/// </summary>
		/// 
		/// <param name="solverNumber">1-based index number</param>
		/// 
		/// <returns>Returns the <see cref="Solver"/> object.</returns>
		public Solver this[int solverNumber]
		{
			get
			{
				// are arguments provided okay
				Utils._validateCollectIndexIntRange(solverNumber, "Solvers", 1, this.Count);

				// create new Solver object...
				IntPtr hSolver = Mpllib.GetSolver(_hMpl, solverNumber);
				// A new Solver wrapper, with its own SolverOptions, is created on every indexer
				// read.
				return new Solver(hSolver, _optimax);
			}
		}

		/// <summary>
		/// Returns the specified Solver[] object given its name.
		/// </summary>
		/// 
		/// <param name="solverName">name of the solver</param>
		/// 
		/// <returns>Returns the <see cref="Solver"/> object.</returns>
		/// 
		/// <exception cref="OptiMaxException">
		/// Thrown when the solver name is not valid.
		/// </exception>
		public Solver this[string solverName]
		{
			get
			{
				// A zero handle here means the name is unknown, and the validator below reports
				// it.
				IntPtr hSolver = Mpllib.GetSolverByName(_hMpl, solverName);
				// does name exist
				Utils._validateCollectIndexStrName(solverName, "Solvers", "solver", (hSolver != IntPtr.Zero));
				return new Solver(hSolver, _optimax);
			}
		}


		//
		//
		// IEnumerable interface (method)
		//
		//

		/// <summary>
		/// This collection class supports the foreach command.
		/// </summary>
		/// <returns> IEnumerator </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// variables in the iterator...
			int solverNr;   // 0,1,2,3,4...
			IntPtr hSolver = IntPtr.Zero;

			// start the loop...
			for (solverNr = 0; solverNr < this.Count; solverNr++)
			{
				// The next statement drives the foreach...
				hSolver = Mpllib.GetSolver(_hMpl, solverNr + 1);
				// Solver numbers are 1-based like option numbers, so the counter is shifted by
				// one. Each item is a fresh Solver that builds its own SolverOptions.
				yield return new Solver(hSolver, _optimax);
			}
		}


		//
		//
		// ToString override
		//
		//

		/// <summary>
		/// Converts the of interest to string.
		/// </summary>
		/// <returns>Returns a string.</returns>
		public override string ToString()
		{
			// if none...
			if (this.Count == 0)
			{
				// The empty case returns here before the trim below, which needs at least one
				// entry.
				return "No Solvers defined";
			}

			// More efficient to use StringBuilder...
			StringBuilder sb = new StringBuilder();

			// uses the foreach interator...
			foreach (Solver solver in this)
			{
				sb.Append(solver.ToString() + "\r\n");
			}
			// remove the last \r\n...
			return (sb.ToString(0, sb.Length - 2));
		}
	}

}
