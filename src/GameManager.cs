/// <summary>
/// The one instance that outlives every scene: the level and the car the player selected.
/// </summary>
public class GameManager {

	public static readonly GameManager Instance = new GameManager();
	public int selected_Level;
	public int selected_Car;
}
