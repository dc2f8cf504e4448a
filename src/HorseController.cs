/// <summary>
/// A horse behaves as a civilian: the shot code looks a horse's controller up as a
/// CivilianController.
/// </summary>
public class HorseController : CivilianController
{
}
