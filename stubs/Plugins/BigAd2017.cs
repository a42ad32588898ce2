// Stand-in of the big-ad plug-in: only its flag for the store's invalid-offer view.
public class BigAd2017
{
	public static bool showInvalid;
}
