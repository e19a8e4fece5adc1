namespace StarSystemSimulator
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;
	using StarSystemSimulator.Integrators;
	using StarSystemSimulator.Properties;

	/// <summary>
	/// Simulates the motion of the bodies of a star system under Newtonian gravity.
	/// </summary>
	public sealed class Simulation : IDisposable
	{
		#region Constants

		/// <summary>
		/// The seconds in a year of 365.25 days.
		/// </summary>
		private const double SecondsPerYear = 365.25 * 24 * 3600;

		#endregion

		#region Static Fields

		/// <summary>
		/// The names of the axes in the star system file.
		/// </summary>
		private static readonly string[] Axes = { "X", "Y", "Z" };

		#endregion

		#region Fields

		/// <summary>
		/// Set from the UI thread and read by the run, so it is volatile.
		/// </summary>
		private volatile bool _abort;

		/// <summary>
		/// The gravitational constant of the run.
		/// </summary>
		private double _g;

		/// <summary>
		/// The masses of the bodies, in kilograms.
		/// </summary>
		private double[] _masses;

		/// <summary>
		/// The results log, open while a run writes it.
		/// </summary>
		private StreamWriter _log;

		/// <summary>
		/// The positions sampled by the last run.
		/// </summary>
		private double[,,] _planetData = new double[0, 0, 3];

		#endregion

		#region Events

		/// <summary>
		/// Fires when the percent of steps done changes.
		/// </summary>
		public event EventHandler<ProgressBarEventArgs> ProgressBarEvent;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether the run ends at its next step.
		/// </summary>
		public bool Abort
		{
			get
			{
				return this._abort;
			}

			set
			{
				this._abort = value;
			}
		}

		/// <summary>
		/// Gets the seconds that the last run took.
		/// </summary>
		public double Time { get; private set; }

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Closes the results log if a run left it open.
		/// </summary>
		public void Dispose()
		{
			if (this._log != null)
			{
				this._log.Dispose();
				this._log = null;
			}
		}

		/// <summary>
		/// Gets the positions sampled by the last run.
		/// </summary>
		/// <returns>The positions in metres as [body, sample, axis].</returns>
		public double[,,] PlanetData()
		{
			return this._planetData;
		}

		/// <summary>
		/// Runs the simulation that Settings.Default describes, and returns when it ends.
		/// </summary>
		public void Start()
		{
			this.Abort = false;
			Stopwatch clock = Stopwatch.StartNew();

			string path = Settings.Default.StarSystemFilePath;

			if (string.IsNullOrEmpty(path))
			{
				path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Settings.Default.StarSystemDemoFile);
			}

			XElement[] planets = XDocument.Load(path).Root.Elements("Planet").ToArray();
			int count = planets.Length;
			var names = new string[count];
			var state = new double[6 * count];
			this._masses = new double[count];
			this._g = Settings.Default.G;

			// The state holds every position, then every velocity.
			for (int p = 0; p < count; p++)
			{
				names[p] = (string)planets[p].Attribute("Name");
				this._masses[p] = (double)planets[p].Attribute("Mass");

				for (int k = 0; k < 3; k++)
				{
					state[(3 * p) + k] = (double)planets[p].Attribute(Axes[k]);
					state[(3 * (count + p)) + k] = (double)planets[p].Attribute("V" + Axes[k]);
				}
			}

			Func<Func<double[], double[]>, double[], double, double[]> integrate = Euler.Step;

			if (Settings.Default.UseRungeKutta)
			{
				integrate = RungeKutta.Step;
			}

			int steps = (int)Settings.Default.Precision;
			int samples = (int)Settings.Default.OutputPrecision + 2;
			double step = Settings.Default.SimulationTime * SecondsPerYear / Settings.Default.Precision;

			this._planetData = new double[count, samples, 3];
			this._log = new StreamWriter(Path.Combine(ResultsFolder(), Settings.Default.LogFileName + Settings.Default.LogFileExtension));
			this._log.WriteLine("Planet,Time,X,Y,Z");

			int sample = 0;
			int percent = -1;

			for (int s = 0; s <= steps && !this.Abort; s++)
			{
				if (s > 0)
				{
					state = integrate(this.Derivative, state, step);
				}

				// Sample k falls on step k * steps / (samples - 1), rounded down.
				for (; sample < samples && (long)sample * steps / (samples - 1) == s; sample++)
				{
					this.Record(names, state, sample, s * step);
				}

				int done = (int)(100L * s / steps);

				if (done != percent)
				{
					percent = done;
					this.ProgressBarEvent?.Invoke(this, new ProgressBarEventArgs(done));
				}
			}

			// Closes the log.
			this.Dispose();
			this.Time = clock.Elapsed.TotalSeconds;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Finds the results folder as the Save and Results buttons do, and creates it when missing.
		/// </summary>
		/// <returns>The path to the results folder.</returns>
		private static string ResultsFolder()
		{
			string folderPath = Settings.Default.ResultsFolder;

			if (string.IsNullOrEmpty(folderPath))
			{
				folderPath = Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					Settings.Default.DefaultResultsFolder);
			}

			Directory.CreateDirectory(folderPath);
			return folderPath;
		}

		/// <summary>
		/// Gives the rate of change of a state under Newtonian gravity between every pair of bodies.
		/// </summary>
		/// <param name="state">The positions, then the velocities.</param>
		/// <returns>The velocities, then the accelerations.</returns>
		private double[] Derivative(double[] state)
		{
			int count = this._masses.Length;
			var rate = new double[state.Length];
			var offset = new double[3];

			Array.Copy(state, 3 * count, rate, 0, 3 * count);

			for (int i = 0; i < count; i++)
			{
				for (int j = 0; j < count; j++)
				{
					if (j == i)
					{
						continue;
					}

					for (int k = 0; k < 3; k++)
					{
						offset[k] = state[(3 * j) + k] - state[(3 * i) + k];
					}

					double distance = Math.Sqrt((offset[0] * offset[0]) + (offset[1] * offset[1]) + (offset[2] * offset[2]));
					double factor = this._g * this._masses[j] / (distance * distance * distance);

					for (int k = 0; k < 3; k++)
					{
						rate[(3 * (count + i)) + k] += factor * offset[k];
					}
				}
			}

			return rate;
		}

		/// <summary>
		/// Stores one sample of every body and writes it to the results log.
		/// </summary>
		/// <param name="names">The names of the bodies.</param>
		/// <param name="state">The positions, then the velocities.</param>
		/// <param name="sample">The index of the sample.</param>
		/// <param name="seconds">The seconds since the start.</param>
		private void Record(string[] names, double[] state, int sample, double seconds)
		{
			for (int p = 0; p < names.Length; p++)
			{
				for (int k = 0; k < 3; k++)
				{
					this._planetData[p, sample, k] = state[(3 * p) + k];
				}

				this._log.WriteLine(
					string.Format(
						CultureInfo.InvariantCulture,
						"{0},{1},{2},{3},{4}",
						names[p],
						seconds,
						state[3 * p],
						state[(3 * p) + 1],
						state[(3 * p) + 2]));
			}
		}

		#endregion
	}
}
