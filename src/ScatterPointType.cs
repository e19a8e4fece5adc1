namespace StarSystemSimulator
{
	/// <summary>
	/// The marker that ScatterPoint3D draws for each data point.
	/// </summary>
	public enum ScatterPointType
	{
		/// <summary>
		/// A box centred on the point.
		/// </summary>
		Cube,

		/// <summary>
		/// Adds no geometry.
		/// </summary>
		Sphere
	}
}
