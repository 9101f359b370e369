using System;

namespace MonKey.Extensions
{
	/// <summary>
	/// Describe a color channel.
	/// </summary>
	[Flags]
	public enum ColorChannel
	{
		// General

		/// <summary>
		/// Red channel.
		/// </summary>
		R = (1 << 1),
		/// <summary>
		/// Green channel.
		/// </summary>
		G = (1 << 2),
		/// <summary>
		/// Blue channel.
		/// </summary>
		B = (1 << 3),
		/// <summary>
		/// Alpha channel.
		/// </summary>
		A = (1 << 4),

		// Specials

		/// <summary>
		/// From R to B channel.
		/// </summary>
		COLORS = R | G | B,
		/// <summary>
		/// All channels.
		/// </summary>
		ALL = R | G | B | A
	} // end of ColorChannel enum
}
