namespace StarSystemSimulator
{
	/// <summary>
	/// Interaction logic for Options.xaml
	/// </summary>
	public sealed partial class Options
	{
		/// <summary>
		/// Visible when ViewManager.Instance.CurrentView is Options.
		/// </summary>
		public Options()
		{
			this.InitializeComponent();
		}
	}
}
