namespace DG.Tweening
{
	/// <summary>
	/// Describe a skewing span mode.
	/// </summary>
	public enum TMPSkewSpanMode
	{
		/// <summary>
		/// Default mode.
		/// </summary>
		Default = 0,
		/// <summary>
		/// As max. skew factor mode.
		/// </summary>
		AsMaxSkewFactor = 1
	} // end of TMPSkewSpanMode enum
}
