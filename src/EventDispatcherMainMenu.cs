/// <summary>
/// Tells listeners which menu screen is shown and hidden. summary is not 0 when the menu opens on
/// the summary screen after a race.
/// </summary>
public static class EventDispatcherMainMenu
{
	public static int summary = 0;
	public static event System.Action<int> Show;
	public static event System.Action<int> Hide;

	public static void OnShow(int id)
	{
		if(Show != null)
			Show(id);
	}

	public static void OnHide(int id)
	{
		if(Hide != null)
			Hide(id);
	}
}
