/// <summary>
/// Added to "ResettingObject" on pause: shows the pause ad sequence unless ads were removed.
/// </summary>
public class FinalSceneAds2 : FinalSceneAds {

	FinalSceneAds2 () {
		sequence = 4;
	}
}
