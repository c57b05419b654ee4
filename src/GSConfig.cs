/// <summary>
/// Play Games ids. The real ids are not in the sources; these are placeholders.
/// </summary>
public class GSConfig {
	public const string ACH_1 = "ACH_1_ID";
	public const string ACH_2 = "ACH_2_ID";
	public const string ACH_3 = "ACH_3_ID";
	public const string ACH_4 = "ACH_4_ID";
	public const string ACH_5 = "ACH_5_ID";
	public const string ACH_6 = "ACH_6_ID";
	public const string ACH_7 = "ACH_7_ID";
	public const string ACH_8 = "ACH_8_ID";
	public const string LeaderBoardID = "LEADERBOARD_ID";
}
