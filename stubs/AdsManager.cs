// Stand-in for the game's ad service, which can't be had here: it shows no ad and only counts
// the interstitials asked for.
public class AdsManager {

	public static AdsManager Instance = new AdsManager();

	public int interstitialsAsked;

	public void ShowInterstitial () {
		interstitialsAsked++;
	}
}
