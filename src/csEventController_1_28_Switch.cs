/// <summary>
/// The switch of room 1_28, the same as room 1_25's.
/// </summary>
public class csEventController_1_28_Switch : csEventController_1_25_Switch {
}
