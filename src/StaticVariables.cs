/// <summary>
/// Static values shared by any script; each starts at zero or false.
/// </summary>
public class StaticVariables {
	public static float extraForce;
	public static float sliderVal;
	public static bool forMobile;
	public static bool Is_Tilt;
	public static int selectedLevel;
	public static int selectedLevel_snow;
}
