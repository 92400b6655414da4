// Stand-in for the car controller asset's UI controller: only its brake button, true while the
// brake is held. The example and the tests hold it.
public class RCC_UIController
{
	public static bool IsBreak;
}
