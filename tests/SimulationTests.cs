namespace StarSystemSimulator.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using StarSystemSimulator.Properties;
	using Xunit;

	/// <summary>
	/// Runs the simulation as the Start button does. Settings.Default is shared, so the tests
	/// stay in one class, which xunit runs one test at a time.
	/// </summary>
	public sealed class SimulationTests
	{
		#region Constants

		/// <summary>
		/// The radius of the test orbit, in metres.
		/// </summary>
		private const double Radius = 1.5e11;

		/// <summary>
		/// The seconds in a year of 365.25 days, the period of the test orbit.
		/// </summary>
		private const double Year = 365.25 * 24 * 3600;

		#endregion

		#region Fields

		/// <summary>
		/// A folder of this test's own, which does not exist yet.
		/// </summary>
		private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// A body in a circular orbit goes round once in a year, and each sample is logged.
		/// </summary>
		[Fact]
		public void OrbitIsSampledAndLogged()
		{
			this.Configure(this.WriteOrbit(), true, 1000, 1);

			using (var simulation = new Simulation())
			{
				simulation.Start();
				double[,,] data = simulation.PlanetData();

				Assert.Equal(new[] { 2, 3, 3 }, new[] { data.GetLength(0), data.GetLength(1), data.GetLength(2) });
				Assert.Equal(Radius, data[1, 0, 0]);
				Assert.Equal(0, data[1, 0, 1]);

				// Sample 1 is taken at step 500, half a year in, on the far side of the star.
				Assert.InRange(data[1, 1, 0], -1.01 * Radius, -0.99 * Radius);
				// Runge-Kutta ends the year within 150 km of the start; a wrong weight is 100 times off.
				Assert.InRange(Distance(data, 2), 0, 1e-6 * Radius);
				Assert.True(simulation.Time > 0);
			}

			string[] lines = File.ReadAllLines(Path.Combine(this._folder, "Simulation Results.csv"));

			Assert.Equal(7, lines.Length);
			Assert.Equal("Planet,Time,X,Y,Z", lines[0]);
			Assert.Equal("Body,0,150000000000,0,0", lines[2]);

			string[] last = lines[6].Split(',');
			Assert.Equal("Body", last[0]);
			Assert.Equal(Year, double.Parse(last[1], CultureInfo.InvariantCulture), 3);
		}

		/// <summary>
		/// With the same steps, Runge-Kutta ends nearer the start than Euler.
		/// </summary>
		[Fact]
		public void RungeKuttaIsMoreAccurateThanEuler()
		{
			string path = this.WriteOrbit();
			var distances = new List<double>();

			foreach (bool rungeKutta in new[] { false, true })
			{
				this.Configure(path, rungeKutta, 200, 10);

				using (var simulation = new Simulation())
				{
					simulation.Start();
					distances.Add(Distance(simulation.PlanetData(), 11));
				}
			}

			Assert.True(distances[1] < distances[0] / 100, string.Join(" ", distances));
		}

		/// <summary>
		/// Euler advances positions and velocities with the derivatives at the start of each step.
		/// </summary>
		[Fact]
		public void EulerStepsWithStartOfStepDerivatives()
		{
			this.Configure(this.WriteOrbit(), false, 2, 1);

			using (var simulation = new Simulation())
			{
				simulation.Start();
				double[,,] data = simulation.PlanetData();

				// The pull of the star first moves the body at the second half-year step:
				// x = r - (T / 2)^2 * 4 pi^2 r / T^2, y = 2 * (T / 2) * v.
				Assert.Equal(Radius, data[1, 1, 0]);
				Assert.Equal(Radius * (1 - (Math.PI * Math.PI)), data[1, 2, 0], 1e-9 * Radius);
				Assert.Equal(2 * Math.PI * Radius, data[1, 2, 1], 1e-9 * Radius);
			}
		}

		/// <summary>
		/// An empty star system path runs the demo file beside the program.
		/// </summary>
		[Fact]
		public void EmptyPathRunsDemoFile()
		{
			this.Configure(string.Empty, true, 100, 10);

			using (var simulation = new Simulation())
			{
				simulation.Start();

				Assert.Equal(5, simulation.PlanetData().GetLength(0));
				Assert.Equal(1.496E11, simulation.PlanetData()[3, 0, 0]);
			}
		}

		/// <summary>
		/// Abort ends the run early, and the next Start runs to the end.
		/// </summary>
		[Fact]
		public void AbortEndsRunEarlyAndNextRunCompletes()
		{
			this.Configure(this.WriteOrbit(), false, 1000, 10);
			var percents = new List<int>();
			bool abort = true;

			using (var simulation = new Simulation())
			{
				simulation.ProgressBarEvent += (sender, e) =>
				{
					percents.Add(e.Value);
					simulation.Abort = abort && e.Value == 50;
				};

				simulation.Start();

				Assert.Equal(50, percents[percents.Count - 1]);
				Assert.Equal(0, simulation.PlanetData()[1, 11, 0]);

				abort = false;
				percents.Clear();
				simulation.Start();

				Assert.Equal(101, percents.Count);
				Assert.Equal(100, percents[100]);
				Assert.NotEqual(0, simulation.PlanetData()[1, 11, 0]);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// How far the body is from its start at a sample.
		/// </summary>
		/// <param name="data">The sampled positions.</param>
		/// <param name="sample">The sample.</param>
		/// <returns>The distance in metres.</returns>
		private static double Distance(double[,,] data, int sample)
		{
			double x = data[1, sample, 0] - Radius;
			double y = data[1, sample, 1];

			return Math.Sqrt((x * x) + (y * y));
		}

		/// <summary>
		/// Sets every setting that a run reads.
		/// </summary>
		/// <param name="path">The star system file.</param>
		/// <param name="rungeKutta">Whether Runge-Kutta is used.</param>
		/// <param name="precision">The number of steps.</param>
		/// <param name="outputPrecision">The number of samples between the start and the end.</param>
		private void Configure(string path, bool rungeKutta, double precision, double outputPrecision)
		{
			Settings.Default.StarSystemFilePath = path;
			Settings.Default.UseRungeKutta = rungeKutta;
			Settings.Default.Precision = precision;
			Settings.Default.OutputPrecision = outputPrecision;
			Settings.Default.SimulationTime = 1;
			Settings.Default.ResultsFolder = this._folder;
			Settings.Default.LogFileName = "Simulation Results";
		}

		/// <summary>
		/// Writes a star and a light body in a circular orbit with a period of one year.
		/// </summary>
		/// <returns>The path to the file.</returns>
		private string WriteOrbit()
		{
			double mass = 4 * Math.PI * Math.PI * Radius * Radius * Radius / (Settings.Default.G * Year * Year);
			double speed = 2 * Math.PI * Radius / Year;
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ssx");

			File.WriteAllText(
				path,
				string.Format(
					CultureInfo.InvariantCulture,
					"<StarSystem><Planet Name=\"Star\" Mass=\"{0:R}\" X=\"0\" Y=\"0\" Z=\"0\" VX=\"0\" VY=\"0\" VZ=\"0\" />"
					+ "<Planet Name=\"Body\" Mass=\"1\" X=\"{1:R}\" Y=\"0\" Z=\"0\" VX=\"0\" VY=\"{2:R}\" VZ=\"0\" /></StarSystem>",
					mass,
					Radius,
					speed));

			return path;
		}

		#endregion
	}
}
