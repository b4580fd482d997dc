namespace V
{
	// anisotropic texture filtering
	public enum AnisotropicFiltering
	{
		/// <summary>
		/// Explicit values keep casts to and from int stable.
		/// </summary>
		Disable = 0,
		Enable = 1,
		ForceEnable = 2
	}
}
