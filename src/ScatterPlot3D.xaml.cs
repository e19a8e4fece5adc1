namespace StarSystemSimulator
{
	using System.Windows.Media;
	using System.Windows.Media.Media3D;
	using StarSystemSimulator.Properties;

	/// <summary>
	/// Interaction logic for ScatterPlot3D.xaml
	/// </summary>
	public sealed partial class ScatterPlot3D
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ScatterPlot3D" /> class.
		/// </summary>
		public ScatterPlot3D()
		{
			// Shown inside Scatter when ViewManager.Instance.CurrentView is Results, through the
			// style trigger in MainWindow.xaml.
			this.InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Generates the 3D plot.
		/// </summary>
		/// <param name="plotData">The simulation data.</param>
		public void Generate3DPlot(double[,,] plotData)
		{
			// Each call adds a new model and four lights to ScatterPlot without removing older
			// ones. Scatter.FinishButton_Click clears the children so the next run does not draw
			// over the last.
			var chart3D = new ModelVisual3D();

			var scatterSeries = MakePlot(plotData);
			chart3D.Children.Add(scatterSeries);
			this.ScatterPlot.Children.Add(chart3D);

			// The lights come in opposing pairs along the x-z diagonal and the y axis, so cube
			// faces turned away from one light are lit by its partner.
			var light1Visual = new ModelVisual3D();
			var light2Visual = new ModelVisual3D();
			var light3Visual = new ModelVisual3D();
			var light4Visual = new ModelVisual3D();
			DirectionalLight light;

			light = new DirectionalLight(Colors.White, new Vector3D(1.0, 0.0, 1.0));
			light1Visual.Content = light;
			this.ScatterPlot.Children.Add(light1Visual);

			light = new DirectionalLight(Colors.White, new Vector3D(-1.0, 0.0, -1.0));
			light2Visual.Content = light;
			this.ScatterPlot.Children.Add(light2Visual);

			light = new DirectionalLight(Colors.White, new Vector3D(0.0, 1.0, 0.0));
			light3Visual.Content = light;
			this.ScatterPlot.Children.Add(light3Visual);

			light = new DirectionalLight(Colors.White, new Vector3D(0.0, -1.0, 0.0));
			light4Visual.Content = light;
			this.ScatterPlot.Children.Add(light4Visual);
		}

		/// <summary>
		/// Make a 3D plot from plot data.
		/// </summary>
		/// <param name="planetPositions">The plot data.</param>
		/// <returns>The 3D plot.</returns>
		private static ModelVisual3D MakePlot(double[,,] planetPositions)
		{
			const int PlanetDimension = 0;

			var model = new ModelVisual3D();

			var mesh = new MeshGeometry3D();

			// Each planet contributes OutputPrecision + 2 samples, so the second dimension of
			// planetPositions must be at least that long or indexing throws
			// IndexOutOfRangeException.
			double sampleCount = Settings.Default.OutputPrecision + 2.0;
			// Dimension 0 holds the planets. Keeping the count as a double makes p / planetCount
			// a fractional division: with 4 planets the values are 0, 0.25, 0.5 and 0.75, never 1.
			// With no planets the loops never run and the mesh stays empty.
			double planetCount = planetPositions.GetLength(PlanetDimension);

			for (int p = 0; p < planetCount; p++)
			{
				var scatterPoint = new ScatterPoint3D(ScatterPointType.Cube);

				for (int i = 0; i < sampleCount; i++)
				{
					// Divides by 5.0e9 to bring positions near the camera at z = 200. For example,
					// 1.5e11 becomes 30 units. Index 0, 1, 2 of the last dimension are x, y, z.
					var x = planetPositions[p, i, 0] / 5.0e9;
					var y = planetPositions[p, i, 1] / 5.0e9;
					var z = planetPositions[p, i, 2] / 5.0e9;

					var point = new Point3D(x, y, z);
					var colorValue = p / planetCount;

					scatterPoint.CreateScatterPoint(
						mesh, point, new Size3D(5, 5, 5), colorValue);
				}
			}

			var brush = new LinearGradientBrush();
			brush.GradientStops.Add(new GradientStop(Colors.Red, 0.0));
			brush.GradientStops.Add(new GradientStop(Colors.Orange, 0.17));
			brush.GradientStops.Add(new GradientStop(Colors.Yellow, 0.33));
			brush.GradientStops.Add(new GradientStop(Colors.Green, 0.5));
			brush.GradientStops.Add(new GradientStop(Colors.Blue, 0.67));
			brush.GradientStops.Add(new GradientStop(Colors.Indigo, 0.84));
			brush.GradientStops.Add(new GradientStop(Colors.Violet, 1.0));

			var material = new DiffuseMaterial(brush);
			var model3D = new GeometryModel3D(mesh, material);

			// Freezables allow you to make most 3D classes unmodifiable.
			// In that case, you will get a performance benefit because
			// the unmodified view does not need to watch for
			// changes and rerender itself.
			model3D.Freeze();

			model.Content = model3D;
			return model;
		}

		#endregion
	}
}
