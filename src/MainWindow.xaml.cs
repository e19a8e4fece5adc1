namespace StarSystemSimulator
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Controls.Primitives;
	using System.Windows.Threading;
	using StarSystemSimulator.Properties;

	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : IDisposable
	{
		#region Fields

		/// <summary>
		/// The simulation.
		/// </summary>
		private readonly Simulation _simulation = new Simulation();

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="MainWindow" /> class.
		/// </summary>
		public MainWindow()
		{
			// LoadSettings writes into OptionsPanel, so InitializeComponent must run first.
			this.InitializeComponent();

			this.LoadSettings();
			this.LoadVersion();
		}

		#endregion

		#region Delegates

		/// <summary>
		/// Used with BeginInvoke so the simulation runs on a thread-pool thread and the UI stays
		/// responsive.
		/// </summary>
		private delegate void SimpleDelegate();

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Disposes all unmanaged code.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Disposes all unmanaged code.
		/// </summary>
		/// <param name="disposing">Whether managed resources are disposed.</param>
		protected virtual void Dispose(bool disposing)
		{
			// With disposing false, nothing is released.
			if (disposing)
			{
				this._simulation.Dispose();
			}
		}

		/// <summary>
		/// Starts the simulation.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void StartSimulationButton_Click(object sender, RoutedEventArgs e)
		{
			// Saving parses the text boxes. Loading right after writes back the rounded and
			// clamped values, clears invalid paths and refreshes the title before the run.
			this.SaveSettings();
			this.LoadSettings();

			// Unchecking raises OptionsButton_Unchecked, which sets Instructions. The Progress
			// view must be set after it, or it would be overwritten.
			this.OptionsButton.IsChecked = false;

			ViewManager.Instance.CurrentView = ViewManager.View.Progress;

			this.TaskbarItemInfo.ProgressState = System.Windows.Shell.TaskbarItemProgressState.Normal;

			SimpleDelegate simulationThread = new SimpleDelegate(this.Simulation);
			simulationThread.BeginInvoke(null, null);
		}

		/// <summary>
		/// Does what's needed to prepare for a new simulation.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void ScatterControl_FinishButtonClick(object sender, RoutedEventArgs e)
		{
			ViewManager.Instance.CurrentView = ViewManager.View.Instructions;
		}

		/// <summary>
		/// Stops the simulation.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void ProgressControl_StopButtonClick(object sender, RoutedEventArgs e)
		{
			// Only sets the flag. Once Start returns, Simulation() still switches to Results and
			// plots PlanetData.
			this._simulation.Abort = true;
		}

		/// <summary>
		/// Executes the simulation.
		/// </summary>
		private void Simulation()
		{
			this._simulation.ProgressBarEvent += this.ProgressBarEvent;

			// Blocks this worker thread until the run ends.
			this._simulation.Start();
			this._simulation.ProgressBarEvent -= this.ProgressBarEvent;
			SimpleDelegate backToUI = () =>
			{
				ViewManager.Instance.CurrentView = ViewManager.View.Results;
				this.TaskbarItemInfo.ProgressState = System.Windows.Shell.TaskbarItemProgressState.None;

				this.ScatterPanel.ScatterPlot.Generate3DPlot(this._simulation.PlanetData());

				if (Settings.Default.DisplayTime)
				{
					this.ScatterPanel.Summary.Text =
						string.Format("({0} {1}s)", Properties.Resources.ComputedIn, this._simulation.Time);
				}
			};
			// backToUI touches controls, so it must run on the dispatcher. Send is the highest
			// priority, and BeginInvoke lets the worker finish without waiting.
			this.Dispatcher.BeginInvoke(DispatcherPriority.Send, backToUI);
		}

		/// <summary>
		/// Loads Settings.Default.
		/// </summary>
		private void LoadSettings()
		{
			this.OptionsPanel.Precision.Text = Settings.Default.Precision.ToString(CultureInfo.CurrentCulture);
			this.OptionsPanel.OutputPrecision.Text = Settings.Default.OutputPrecision.ToString(CultureInfo.CurrentCulture);
			this.OptionsPanel.SimulationTime.Text = Settings.Default.SimulationTime.ToString(CultureInfo.CurrentCulture);
			this.OptionsPanel.RK4.IsChecked = Settings.Default.UseRungeKutta;
			this.OptionsPanel.DisplayTime.IsChecked = Settings.Default.DisplayTime;

			string starSystemPath = Settings.Default.StarSystemFilePath;
			string results = Settings.Default.ResultsFolder;

			if (!starSystemPath.EndsWith(Settings.Default.StarSystemFileExtension, StringComparison.InvariantCultureIgnoreCase)
				|| !File.Exists(starSystemPath))
			{
				Settings.Default.StarSystemFilePath = string.Empty;
				Settings.Default.Save();
			}

			// An empty ResultsFolder also fails Exists, so this branch saves it again as empty on
			// every load.
			if (!Directory.Exists(results))
			{
				Settings.Default.ResultsFolder = string.Empty;
				Settings.Default.Save();
			}

			this.OptionsPanel.StarSystem.Text = Settings.Default.StarSystemFilePath;
			this.OptionsPanel.StarSystemResults.Text = Settings.Default.ResultsFolder;

			if (!string.IsNullOrEmpty(Settings.Default.StarSystemFilePath))
			{
				this.Title = Path.GetFileName(Settings.Default.StarSystemFilePath) + " - " + Properties.Resources.StarSystemSimulator;
			}
			else
			{
				this.Title = Properties.Resources.StarSystemSimulator;
			}
		}

		/// <summary>
		/// Saves Settings.Default.
		/// </summary>
		private void SaveSettings()
		{
			double parse;
			// Parsing uses the current culture. Unparsable text keeps the previous setting.
			// Math.Round rounds half to even: 12.6 gives 13, 2.5 gives 2.
			if (double.TryParse(this.OptionsPanel.Precision.Text.Trim(), out parse))
			{
				Settings.Default.Precision = Math.Round(parse);
			}

			if (double.TryParse(this.OptionsPanel.OutputPrecision.Text.Trim(), out parse))
			{
				Settings.Default.OutputPrecision = Math.Round(parse);
			}

			if (double.TryParse(this.OptionsPanel.SimulationTime.Text.Trim(), out parse))
			{
				Settings.Default.SimulationTime = parse;
			}

			// Runs after both parses, so it compares the new values. For example, Precision 100
			// and OutputPrecision 150 store 100.
			if (Settings.Default.OutputPrecision > Settings.Default.Precision)
			{
				Settings.Default.OutputPrecision = Settings.Default.Precision;
			}

			Settings.Default.UseRungeKutta = this.OptionsPanel.RK4.IsChecked.GetValueOrDefault();
			Settings.Default.DisplayTime = this.OptionsPanel.DisplayTime.IsChecked.GetValueOrDefault();
			// Paths are stored unchecked. LoadSettings checks them and clears any that are
			// invalid.
			Settings.Default.StarSystemFilePath = this.OptionsPanel.StarSystem.Text;
			Settings.Default.ResultsFolder = this.OptionsPanel.StarSystemResults.Text;

			Settings.Default.Save();
		}

		/// <summary>
		/// Defaults Settings.Default.
		/// </summary>
		private void DefaultSettings()
		{
			// Reset would also restore the language, so it is kept across the reset.
			string lang = Settings.Default.SelectedLanguage;
			Settings.Default.Reset();
			Settings.Default.SelectedLanguage = lang;

			this.LoadSettings();
		}

		/// <summary>
		/// Defaults Settings.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void DefaultSettingsButton_Click(object sender, RoutedEventArgs e)
		{
			this.DefaultSettings();
		}

		/// <summary>
		/// Goes to the options panel.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void OptionsButton_Checked(object sender, RoutedEventArgs e)
		{
			ViewManager.Instance.CurrentView = ViewManager.View.Options;
		}

		/// <summary>
		/// Returns to the main panel.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void OptionsButton_Unchecked(object sender, RoutedEventArgs e)
		{
			ViewManager.Instance.CurrentView = ViewManager.View.Instructions;
		}

		/// <summary>
		/// Updates the GUI when the progressbar event arrives.
		/// </summary>
		/// <param name="o">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void ProgressBarEvent(object o, ProgressBarEventArgs e)
		{
			// Invoke is synchronous, so the worker waits for each update. e.Value is a percent,
			// and the taskbar expects 0 to 1, so 45 becomes 0.45.
			this.Dispatcher.Invoke(
				DispatcherPriority.Normal,
				new Action(
					(() =>
						{
							this.Progress.progressBar.Value = e.Value;
							this.Progress.progressText.Text = e.Value.ToString(CultureInfo.CurrentCulture) + "%";

							this.TaskbarItemInfo.ProgressValue = e.Value * 0.01;
						}
					)));
		}

		/// <summary>
		/// Loads version label.
		/// </summary>
		private void LoadVersion()
		{
			var version = Assembly.GetExecutingAssembly().GetName().Version;
			// Only Major and Minor are shown. Build and revision are dropped.
			this.Version.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}.{2}", Properties.Resources.Version, version.Major, version.Minor);
		}

		/// <summary>
		/// Shows the license.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void LicenseButton_Click(object sender, RoutedEventArgs e)
		{
			MessageBox.Show(Properties.Resources.LicenseText, Properties.Resources.License, MessageBoxButton.OK, MessageBoxImage.Information);
		}

		/// <summary>
		/// Attempts to go to the CodePlex support site.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void SupportButton_Click(object sender, RoutedEventArgs e)
		{
			// If no browser can be launched, the error is ignored and the button does nothing.
			try
			{
				Process.Start("http://project-support.example/");
			}
			catch
			{
			}
		}

		#endregion
	}
}
