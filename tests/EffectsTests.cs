/*
 * Drives effect and menu components through the scene helpers and checks what they visibly do over
 * frames or elapsed time. Each test adds objects, sets public fields, advances Engine and then
 * asserts on active state, lifetime or values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : SceneTest {
	[Theory]
	[InlineData (2, true)]
	[InlineData (0, false)]
	[InlineData (4, false)]
	[InlineData (null, false)]
	public void MedalBadge_ShowsTheShadowForOneToThreeMedals (int? medals, bool shadow) {
		// Level 5 uses slot 4 of the medal keys. Counts of 0 and 4 hide the shadow. In the null
		// case the key is never set, yet the key check below still expects it to exist after a
		// frame.
		if (medals != null) PlayerPrefs.SetInt (MyGamePrefs.AchievedMedal[4], medals.Value);
		var badge = Add<AchMedalSet> ();
		badge.LevelNo = 5;
		badge.MedalShadow = Add<Image> ();
		Engine.Frame ();
		Assert.Equal (shadow, badge.MedalShadow.gameObject.activeSelf);
		Assert.True (PlayerPrefs.HasKey (MyGamePrefs.AchievedMedal[4]));
		// The number goes into a static on Menu_Handler, not onto the badge.
		badge.SetLevelOverAllnumber (7);
		Assert.Equal (7, Menu_Handler.selectedOverAllNum);
	}

	[Fact]
	public void AutoDestory_DeactivatesOnceTheSystemAndItsChildrenAreDone () {
		var effect = Add<ParticleSystem> ();
		effect.duration = 1;
		var child = Add<ParticleSystem> ();
		child.duration = 2;
		child.transform.parent = effect.transform;
		effect.gameObject.AddComponent<AutoDestory> ();
		// The child lasts 2 seconds, longer than the parent's 1. So the object is still active at
		// 1.9 seconds and off by 2.5, which shows the child is waited for.
		Engine.Run (1.9f);
		Assert.True (effect.gameObject.activeSelf);
		Engine.Run (0.6f);
		Assert.False (effect.gameObject.activeSelf);
	}

	[Fact]
	public void AutoDestructShuriken_DestroysTheObjectOneSecondAfterEnable () {
		var effect = Add<CFX_AutoDestructShuriken> (typeof (ParticleSystem));
		// The two runs of 0.95 and 0.1 seconds fall on either side of the one-second mark.
		Engine.Run (0.95f);
		Assert.True (effect.gameObject);
		Engine.Run (0.1f);
		Assert.False (effect.gameObject);
	}

	[Fact]
	public void InspectorHelp_UnlockEditingClearsLocked () {
		var help = Add<CFX_InspectorHelp> ();
		help.Locked = true;
		help.gameObject.SendMessage ("Unlock");
		Assert.False (help.Locked);
	}

	[Fact]
	public void LightFlicker_MovesWithinBaseToBasePlusAdd () {
		var light = Add<Light> ();
		light.intensity = 2;
		light.gameObject.AddComponent<CFX_LightFlicker> ();
		// 120 frames give the flicker enough samples to come near both ends of 2 to 3, the base
		// intensity plus an added 1.
		var seen = Enumerable.Range (0, 120).Select (_ => { Engine.Frame (); return light.intensity; }).ToList ();
		Assert.InRange (seen.Min (), 2, 2.1f);
		Assert.InRange (seen.Max (), 2.9f, 3);
	}

	[Fact]
	public void ShurikenThreadFix_RestartsChildSystemsOneFrameAfterEnable () {
		var fix = Add<CFX_ShurikenThreadFix> ();
		var system = Add<ParticleSystem> ();
		system.duration = 0.5f;
		system.transform.parent = fix.transform;
		Engine.Run (1);
		fix.gameObject.SetActive (false);
		fix.gameObject.SetActive (true);
		// Straight after re-enabling, emission is still off. The restart waits for the next frame.
		Assert.False (system.enableEmission);
		Engine.Frame ();
		Assert.True (system.enableEmission && system.IsAlive ());
	}
}
