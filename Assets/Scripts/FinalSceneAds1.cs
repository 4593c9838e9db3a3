/// <summary>
/// Added to "ResettingObject" on a win: shows the win ad sequence unless ads were removed.
/// </summary>
public class FinalSceneAds1 : FinalSceneAds {

	FinalSceneAds1 () {
		sequence = 3;
	}
}
