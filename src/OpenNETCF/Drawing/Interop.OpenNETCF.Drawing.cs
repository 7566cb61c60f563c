#pragma warning disable 1591

namespace OpenNETCF.Drawing {
	
	
	#region Summary
	/// <summary>
	/// Alignment of the content of a control 
	/// </summary>
	#endregion
	public  enum ContentAlignment
	{
		BottomCenter = 512,
		BottomLeft = 256,
		BottomRight = 1024,
		MiddleCenter = 32,
		MiddleLeft = 16,
		MiddleRight = 64,
		TopCenter = 2,
		TopLeft = 1,
		TopRight = 4,
	}
}
#pragma warning restore 1591
