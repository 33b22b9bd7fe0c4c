/// <summary>
/// The monster of room 1_20 that claps once the item is taken.
/// </summary>
public class csEventController_1_20_Monster : csAnimationObject {

	public void Clap()
	{
		Start_Animation();
	}
}
