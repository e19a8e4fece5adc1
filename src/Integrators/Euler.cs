namespace StarSystemSimulator.Integrators
{
	using System;

	/// <summary>
	/// The explicit Euler method.
	/// </summary>
	public static class Euler
	{
		#region Public Methods and Operators

		/// <summary>
		/// Advances the state by one step with the derivatives at the start of the step.
		/// </summary>
		/// <param name="derivative">Gives the rate of change of a state.</param>
		/// <param name="state">The state at the start of the step.</param>
		/// <param name="step">The length of the step.</param>
		/// <returns>The state at the end of the step.</returns>
		public static double[] Step(Func<double[], double[]> derivative, double[] state, double step)
		{
			return Add(state, derivative(state), step);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Moves a state along a rate of change.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="rate">The rate of change.</param>
		/// <param name="step">How far to move along the rate.</param>
		/// <returns>state + step * rate, as a new array.</returns>
		internal static double[] Add(double[] state, double[] rate, double step)
		{
			var result = new double[state.Length];

			for (int i = 0; i < state.Length; i++)
			{
				result[i] = state[i] + (step * rate[i]);
			}

			return result;
		}

		#endregion
	}
}
