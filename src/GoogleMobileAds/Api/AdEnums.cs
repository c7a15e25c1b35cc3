/*
 * Ad banner screen positions, and a gender value whose 0 is Unknown.
 */
namespace GoogleMobileAds.Api {
	public enum AdPosition : int {
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
	}

	public enum Gender : int {
		Unknown = 0,
		Male = 1,
		Female = 2,
	}
}
