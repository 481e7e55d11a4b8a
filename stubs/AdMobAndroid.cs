// Stand-in for the AdMob Android ad plug-in: it serves no ads and only records whether the
// banner is hidden, for the Player to show.
public class AdMobAndroid {
	public static bool bannerHidden;

	public static void hideBanner(bool hide){
		bannerHidden = hide;
	}
}
