/*
 * Tests the Facebook login button. Button builds a menu controller and a button with a text label,
 * and Click sends OnMouseDown and then runs 0.6 seconds so delayed steps finish. The tests check
 * FB login state, the label text, and share or invite calls counted in the debug log.
 */
using UnityEngine;
using Xunit;

public class FacebookTests : SceneTest {
	FBLoginButton Button (bool share = false, bool lives = false) {
		Add<FBMainMenu> ();
		var button = Add<FBLoginButton> (typeof (TextMesh));
		// The starting text "label" stays in place whenever no rule rewrites it, as when share is
		// set and the user is logged out.
		button.LoginText = button.GetComponent<TextMesh> ();
		button.LoginText.text = "label";
		// An empty RefBtn is the default. The hide test puts in one object so that the Menu scene
		// keeps the button.
		button.RefBtn = new GameObject[0];
		button.IsShare = share;
		button.IsAskForLives = lives;
		button.ShouldBeActive = true;
		return button;
	}

	void Click (FBLoginButton button) {
		button.gameObject.SendMessage ("OnMouseDown");
		Engine.Run (0.6f);
	}

	[Fact]
	public void Click_ConnectsThenDisconnects () {
		var button = Button ();
		Click (button);
		Assert.True (FB.IsLoggedIn);
		Assert.Equal ("Disconnect", button.LoginText.text);
		Click (button);
		Assert.False (FB.IsLoggedIn);
		Assert.Equal ("Connect", button.LoginText.text);
	}

	/// <summary>
	/// Lives wins over share. Share while logged out keeps the original label.
	/// </summary>
	[Theory]
	[InlineData (false, false, false, "Connect")]
	[InlineData (false, false, true, "Disconnect")]
	[InlineData (true, false, false, "label")]
	[InlineData (true, false, true, "Share It")]
	[InlineData (false, true, false, "Get Lives")]
	[InlineData (true, true, true, "Get Lives")]
	public void Label_FollowsTheState (bool share, bool lives, bool loggedIn, string label) {
		// Logging in before the button exists checks that the label is chosen on its first frame.
		if (loggedIn) FB.LogIn ();
		var button = Button (share, lives);
		Engine.Frame ();
		Assert.Equal (label, button.LoginText.text);
	}

	[Fact]
	public void ShareAskedWhileLoggedOut_LogsInThenShares () {
		var button = Button (share: true);
		Click (button);
		Assert.True (FB.IsLoggedIn);
		Assert.Equal (1, Logged ("Facebook: share"));
		// The static flag that queued the share is expected to be cleared once the share runs.
		Assert.False (FBMainMenu.IsShareOnLoggedIn);
	}

	[Theory]
	[InlineData (false, "shareOnly", 1, 0)]
	[InlineData (true, "shareOnly", 0, 1)]
	[InlineData (false, "other", 0, 0)]
	public void ExtClick_SharesOrInvitesWhenLoggedIn (bool invite, string argument, int shares, int invites) {
		FB.LogIn ();
		var button = Button ();
		button.InviteFbShare = invite;
		// Only "shareOnly" does anything. InviteFbShare then chooses invite over share.
		button.extClick (argument);
		Engine.Run (0.6f);
		Assert.Equal (shares, Logged ("Facebook: share"));
		Assert.Equal (invites, Logged ("Facebook: invite"));
	}

	[Theory]
	[InlineData ("Level1", false)]
	[InlineData ("Menu", true)]
	public void AfterLogIn_TheButtonHidesUnlessItHasMenuButtons (string scene, bool stays) {
		Application.loadedLevelName = scene;
		var button = Button ();
		button.ShouldBeActive = false;
		button.RefBtn = new[] { new GameObject () };
		Click (button);
		Assert.Equal (stays, button.gameObject.activeSelf);
	}
}
