namespace StarSystemSimulator
{
	using System.Windows;

	/// <summary>
	/// Interaction logic for Progress.xaml
	/// </summary>
	public sealed partial class Progress
	{
		#region Static Fields

		/// <summary>
		/// The event for the Stop button.
		/// </summary>
		public static readonly RoutedEvent StopButtonClickEvent = EventManager.RegisterRoutedEvent("StopButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Progress));

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Progress" /> class.
		/// </summary>
		public Progress()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Events

		/// <summary>
		/// An event that fires when the stop button is clicked.
		/// </summary>
		public event RoutedEventHandler StopButtonClick
		{
			// Wraps the routed event so MainWindow.xaml can attach StopButtonClick by name.
			add
			{
				this.AddHandler(StopButtonClickEvent, value);
			}

			remove
			{
				this.RemoveHandler(StopButtonClickEvent, value);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sends an abort command to the current simulation.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void StopButton_Click(object sender, RoutedEventArgs e)
		{
			// This control stops nothing itself. The event bubbles to MainWindow, which only sets
			// Simulation.Abort. The bar and text are updated from MainWindow through the
			// dispatcher.
			this.RaiseEvent(new RoutedEventArgs(StopButtonClickEvent));
		}

		#endregion
	}
}
