// Stand-in for the ad plug-in: no ads are fetched or shown; the banner's state is only kept, so
// that the example can print it.
public class AdManager
{
	public static readonly AdManager instance = new AdManager();

	public bool shown;
	public string position = "";

	public void ShowAdBanner(bool show) { shown = show; }

	public void SetDirectTap(bool show, int size, int id, string orientation, string position)
	{
		this.position = position.Trim('\'');
	}

	public override string ToString() { return "banner " + (shown ? "shown " + position : "hidden"); }
}
