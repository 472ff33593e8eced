namespace Normevio
{
	/// <summary>
	///  Enum defines the two options for PLU report.
	/// </summary>
	public enum OptionZeroingPLU
	{
		/// <summary>
		/// Sale report with zeroing.
		/// </summary>
		Zeroing = 0x7A,	//'z'
		/// <summary>
		///Sale report without zeroing.
		/// </summary>
		Without_Zeroing = 0x78, //'x'
	}
}
