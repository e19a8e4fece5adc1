namespace StarSystemSimulator.Integrators
{
	using System;

	/// <summary>
	/// The classic fourth-order Runge-Kutta method.
	/// </summary>
	public static class RungeKutta
	{
		#region Public Methods and Operators

		/// <summary>
		/// Advances the state by one step from four derivatives across the step.
		/// </summary>
		/// <param name="derivative">Gives the rate of change of a state.</param>
		/// <param name="state">The state at the start of the step.</param>
		/// <param name="step">The length of the step.</param>
		/// <returns>The state at the end of the step.</returns>
		public static double[] Step(Func<double[], double[]> derivative, double[] state, double step)
		{
			double[] k1 = derivative(state);
			double[] k2 = derivative(Euler.Add(state, k1, step / 2));
			double[] k3 = derivative(Euler.Add(state, k2, step / 2));
			double[] k4 = derivative(Euler.Add(state, k3, step));

			var result = new double[state.Length];

			for (int i = 0; i < state.Length; i++)
			{
				result[i] = state[i] + (step / 6 * (k1[i] + (2 * k2[i]) + (2 * k3[i]) + k4[i]));
			}

			return result;
		}

		#endregion
	}
}
