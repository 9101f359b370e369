namespace MonKey
{
	/// <summary>
	/// Describe a axis.
	/// </summary>
	public enum Axis
	{
		/// <summary>
		/// X axis.
		/// </summary>
		X = 0,
		/// <summary>
		/// Y axis.
		/// </summary>
		Y = 1,
		/// <summary>
		/// Z axis.
		/// </summary>
		Z = 2,
		/// <summary>
		/// None axis.
		/// </summary>
		NONE = 3
	} // end of Axis enum

	/// <summary>
	/// Describe a vector axis reference.
	/// </summary>
	public enum AxisReference
	{
		/// <summary>
		/// Local axis.
		/// </summary>
		LOCAL = 0,
		/// <summary>
		/// Global axis.
		/// </summary>
		GLOBAL = 1
	} // end of AxisReference enum
}
