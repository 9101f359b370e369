namespace MonKey
{
	/// <summary>
	/// Describe a direction axis.
	/// </summary>
	public enum DirectionAxis
	{
		/// <summary>
		/// Up axis.
		/// </summary>
		UP = 0,
		/// <summary>
		/// Down axis.
		/// </summary>
		DOWN = 1,
		/// <summary>
		/// Left axis.
		/// </summary>
		LEFT = 2,
		/// <summary>
		/// Right axis.
		/// </summary>
		RIGHT = 3,
		/// <summary>
		/// Forward axis.
		/// </summary>
		FORWARD = 4,
		/// <summary>
		/// Back axis.
		/// </summary>
		BACK = 5,
		/// <summary>
		/// None axis.
		/// </summary>
		NONE = 6
	} // end of DirectionAxis
}
