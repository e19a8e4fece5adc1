namespace StarSystemSimulator
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Imaging;
	using StarSystemSimulator.Properties;

	/// <summary>
	/// Interaction logic for Scatter.xaml
	/// </summary>
	public sealed partial class Scatter
	{
		#region Static Fields

		/// <summary>
		/// The event for the Finish button.
		/// </summary>
		public static readonly RoutedEvent FinishButtonClickEvent = EventManager.RegisterRoutedEvent("FinishButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Scatter));

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Scatter" /> class.
		/// </summary>
		public Scatter()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Events

		/// <summary>
		/// An event that fires when the finish button is clicked.
		/// </summary>
		public event RoutedEventHandler FinishButtonClick
		{
			// The CLR event wraps the routed event so XAML can attach a handler by name, as
			// MainWindow does.
			add
			{
				this.AddHandler(FinishButtonClickEvent, value);
			}

			remove
			{
				this.RemoveHandler(FinishButtonClickEvent, value);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Export an image from a surface to a PNG file.
		/// </summary>
		/// <param name="path">The path to the PNG file.</param>
		/// <param name="surface">The surface to render.</param>
		private static void ExportToPng(Uri path, FrameworkElement surface)
		{
			// The surface must already be laid out. Sizes are truncated at 96 DPI, so a width of
			// 640.7 gives 640 pixels, and a zero size is rejected by RenderTargetBitmap.
			var size = new Size(surface.ActualWidth, surface.ActualHeight);

			var renderBitmap = new RenderTargetBitmap(
				(int)size.Width,
				(int)size.Height,
				96.0,
				96.0,
				System.Windows.Media.PixelFormats.Default);

			// ScatterPlotSurface is the whole grid, so the image also includes the slider panel
			// under the viewport.
			renderBitmap.Render(surface);

			// FileMode.Create overwrites a file with the same name.
			using (var outStream = new FileStream(path.LocalPath, FileMode.Create))
			{
				var encoder = new PngBitmapEncoder { Frames = { BitmapFrame.Create(renderBitmap) } };
				encoder.Save(outStream);
			}
		}

		/// <summary>
		/// Copies the rendered bitmap from a surface.
		/// </summary>
		/// <param name="surface">The surface to render.</param>
		private static void Copy(FrameworkElement surface)
		{
			var size = new Size(surface.ActualWidth, surface.ActualHeight);

			var renderBitmap = new RenderTargetBitmap(
				(int)size.Width,
				(int)size.Height,
				96.0,
				96.0,
				System.Windows.Media.PixelFormats.Default);

			renderBitmap.Render(surface);

			// Runs from a button click, so it is on the UI thread, which the clipboard needs.
			Clipboard.SetImage(renderBitmap);
		}

		/// <summary>
		/// Saves the plot to a PNG file.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void SaveButton_Click(object sender, RoutedEventArgs e)
		{
			// Uses Documents plus DefaultResultsFolder unless ResultsFolder is set.
			// ResultsButton_Click uses the same rule, so change both together.
			string folderPath =
						Path.Combine(
							Environment.GetFolderPath(Environment.SpecialFolder.Personal),
							Settings.Default.DefaultResultsFolder);

			if (!string.IsNullOrEmpty(Settings.Default.ResultsFolder))
			{
				folderPath = Settings.Default.ResultsFolder;
			}

			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}

			DateTime now = DateTime.Now;

			// The pattern is "<system> <SimulationResults> d.M.yyyy H.m.s<ext>". Dots replace
			// colons, which Windows file names reject. Fields are not zero-padded. Two saves in
			// the same second overwrite each other. PngExtension must carry its own leading dot.
			string fileName =
				string.Format(
					CultureInfo.CurrentCulture,
					"{0} {1} {2}.{3}.{4} {5}.{6}.{7}{8}",
					Path.GetFileNameWithoutExtension(Settings.Default.StarSystemFilePath),
					Properties.Resources.SimulationResults,
					now.Day.ToString(CultureInfo.CurrentCulture),
					now.Month.ToString(CultureInfo.CurrentCulture),
					now.Year.ToString(CultureInfo.CurrentCulture),
					now.Hour.ToString(CultureInfo.CurrentCulture),
					now.Minute.ToString(CultureInfo.CurrentCulture),
					now.Second.ToString(CultureInfo.CurrentCulture),
					Settings.Default.PngExtension);
			
			folderPath = Path.Combine(folderPath, fileName);
			// folderPath must be absolute here, because new Uri throws UriFormatException on a
			// relative path.
			Uri path = new Uri(folderPath);

			ExportToPng(path, this.ScatterPlot.ScatterPlotSurface);
		}

		/// <summary>
		/// Copies the plot to the clipboard.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void CopyButton_Click(object sender, RoutedEventArgs e)
		{
			Copy(this.ScatterPlot.ScatterPlotSurface);
		}

		/// <summary>
		/// Does necessary cleanup and triggers the finish button click event.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void FinishButton_Click(object sender, RoutedEventArgs e)
		{
			// Removes the model and lights that Generate3DPlot added, so the next run starts from
			// an empty viewport.
			this.ScatterPlot.ScatterPlot.Children.Clear();

			this.RaiseEvent(new RoutedEventArgs(FinishButtonClickEvent));
		}

		/// <summary>
		/// Attempts to open Windows Explorer to the results folder.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void ResultsButton_Click(object sender, RoutedEventArgs e)
		{
			string folderPath =
				Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					Settings.Default.DefaultResultsFolder);

			if (!string.IsNullOrEmpty(Settings.Default.ResultsFolder))
			{
				folderPath = Settings.Default.ResultsFolder;
			}

			// Opens the folder only if it exists. Launch failures are ignored because this is only
			// a convenience.
			if (Directory.Exists(folderPath))
			{
				try
				{
					Process.Start(folderPath);
				}
				catch
				{
				}
			}
		}

		#endregion
	}
}
