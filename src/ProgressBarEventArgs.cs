namespace StarSystemSimulator
{
	using System;

	/// <summary>
	/// The progress of a simulation run.
	/// </summary>
	public sealed class ProgressBarEventArgs : EventArgs
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgressBarEventArgs" /> class.
		/// </summary>
		/// <param name="value">The percent of steps done.</param>
		public ProgressBarEventArgs(int value)
		{
			this.Value = value;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the percent of steps done, from 0 to 100.
		/// </summary>
		public int Value { get; private set; }

		#endregion
	}
}
