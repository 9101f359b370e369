namespace MonKey
{
	/// <summary>
	/// Describe a rect corner.
	/// </summary>
	public enum RectCorner
	{
		/// <summary>
		/// Up right.
		/// </summary>
		UP_RIGHT = 0,
		/// <summary>
		/// Up left.
		/// </summary>
		UP_LEFT = 1,
		/// <summary>
		/// Bottom right.
		/// </summary>
		BOTTOM_RIGHT = 2,
		/// <summary>
		/// Bottom left.
		/// </summary>
		BOTTOM_LEFT = 3
	} // end of RectCorner enum
}
