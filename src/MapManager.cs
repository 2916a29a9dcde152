/// <summary>The map being played, 1-based.</summary>
public class MapManager
{
	public int curMapIndex = 1;
}
