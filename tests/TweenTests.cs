/*
 * Tests the Menu_Plane and MoveUIBaseCanvas animations. Panel builds a 1280 by 800 canvas holding
 * a panel with a bottom-left pivot at (100, 50), then runs one frame so the component can set its
 * hidden start. Probe reads the single value each effect animates. Keys C and R, or Call and
 * Reverse, play the call-in and the reverse.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TweenTests : SceneTest {
	[Fact]
	public void MenuPlane_FliesLinearlyToTheTarget () {
		var target = new GameObject ();
		target.transform.position = new Vector3 (40, 0, 0);
		var plane = Add<Menu_Plane> ();
		plane._target = target;
		plane._time = 4;
		Engine.Run (2);
		// Halfway through 4 seconds, a linear move from 0 to 40 should be near 20.
		Assert.InRange (plane.transform.position.x, 19, 21);
	}

	MoveUIBaseCanvas Panel (MoveUIBaseCanvas.EffectType effect) {
		var canvas = new GameObject ("Canvas", typeof (RectTransform));
		((RectTransform) canvas.transform).rect = new Rect (0, 0, 1280, 800);
		var panel = new GameObject ("Panel", typeof (RectTransform), typeof (Image));
		panel.transform.parent = canvas.transform;
		var rect = (RectTransform) panel.transform;
		rect.pivot = new Vector2 (0, 0);
		rect.anchoredPosition = new Vector2 (100, 50);
		var move = panel.AddComponent<MoveUIBaseCanvas> ();
		move.effect = effect;
		move.time = 0.5f;
		move.Aplhaval = 1;
		Engine.Frame ();
		return move;
	}

	/// <summary>
	/// Scale is the fallback branch, so any other effect type is read through x scale.
	/// </summary>
	static float Probe (MoveUIBaseCanvas move) => move.effect switch {
		MoveUIBaseCanvas.EffectType.left or MoveUIBaseCanvas.EffectType.right => move.transform.localPosition.x,
		MoveUIBaseCanvas.EffectType.up or MoveUIBaseCanvas.EffectType.down => move.transform.localPosition.y,
		MoveUIBaseCanvas.EffectType.alphaFade => move.GetComponent<Image> ().color.a,
		MoveUIBaseCanvas.EffectType.clockRadius => move.GetComponent<Image> ().fillAmount,
		_ => move.transform.localScale.x,
	};

	[Theory]
	[InlineData (MoveUIBaseCanvas.EffectType.left, -300, -540, -940)]
	[InlineData (MoveUIBaseCanvas.EffectType.right, 500, -540, -140)]
	[InlineData (MoveUIBaseCanvas.EffectType.up, 450, -350, 50)]
	[InlineData (MoveUIBaseCanvas.EffectType.down, -350, -350, -750)]
	[InlineData (MoveUIBaseCanvas.EffectType.alphaFade, 0, 1, 0)]
	[InlineData (MoveUIBaseCanvas.EffectType.clockRadius, 0, 1, 0)]
	[InlineData (MoveUIBaseCanvas.EffectType.scale, 0, 1, 0)]
	public void Panel_HidesOnStart_KeyCCallsIn_KeyRReverses (MoveUIBaseCanvas.EffectType effect, float start, float called, float reversed) {
		// The called values -540 and -350 are the anchored 100 and 50 shifted by half the canvas,
		// 640 and 400. For the moving effects, the reversed position differs from the start
		// position.
		var panel = Panel (effect);
		panel.revTime = 0.5f;
		Assert.Equal (start, Probe (panel), 2);
		Input.PressKey (KeyCode.C);
		Engine.Run (1);
		Assert.Equal (called, Probe (panel), 2);
		Input.PressKey (KeyCode.R);
		Engine.Run (1);
		Assert.Equal (reversed, Probe (panel), 2);
	}

	[Fact]
	public void ScaleReverse_TakesRevTime () {
		var panel = Panel (MoveUIBaseCanvas.EffectType.scale);
		panel.revTime = 2;
		panel.Call ();
		Engine.Run (1);
		panel.Reverse ();
		Engine.Run (1);
		// Reversing over a revTime of 2 for one second leaves the scale near halfway, about 0.5.
		Assert.InRange (panel.transform.localScale.x, 0.45f, 0.55f);
	}

	[Fact]
	public void MoveToMode_GoesBetweenStartAndTarget () {
		var panel = new GameObject ("Panel", typeof (RectTransform)).AddComponent<MoveUIBaseCanvas> ();
		panel.MoveTo = true;
		panel.time = 0.5f;
		panel.Target_Pos = new Vector3 (10, 20, 0);
		panel.Start_Pos = new Vector3 (-10, 0, 0);
		Engine.Frame ();
		panel.Call ();
		Engine.Run (1);
		// In MoveTo mode, Call ends exactly at Target_Pos and Reverse ends at Start_Pos, since one
		// second is longer than the time of 0.5.
		Assert.Equal (panel.Target_Pos, panel.transform.localPosition);
		panel.Reverse ();
		Engine.Run (1);
		Assert.Equal (panel.Start_Pos, panel.transform.localPosition);
	}
}
