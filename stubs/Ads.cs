// Stand-in for the banner ad service: shows no ad, only keeps whether the banner would show.
public class Ads
{
	public static Ads ads = new Ads ();
	public bool bannerShown;

	public void displayBanner ()
	{
		bannerShown = true;
	}

	public void hideBanner ()
	{
		bannerShown = false;
	}
}
