/// <summary>
/// Plain holder for one selector's type, position and level number.
/// </summary>
public class LevelSelectorData {
	//Public
	public int type { get; set; }
	public float xPos { get; set; }
	public float yPos { get; set; }
	public int levelNumber { get; set; }
}
