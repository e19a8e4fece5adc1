namespace StarSystemSimulator
{
	/// <summary>
	/// Interaction logic for Instructions.xaml
	/// </summary>
	public sealed partial class Instructions
	{
		/// <summary>
		/// Visible when ViewManager.Instance.CurrentView is Instructions.
		/// </summary>
		public Instructions()
		{
			this.InitializeComponent();
		}
	}
}
