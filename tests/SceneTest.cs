/*
 * Shared base for the scene tests. The constructor resets Engine before every test, and static
 * helpers build objects and count log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, as the engine stand-in is static.</summary>
public abstract class SceneTest {
	protected SceneTest () => Engine.Reset ();

	protected static T Add<T> (params System.Type[] with) where T : Component => new GameObject (typeof (T).Name, with).AddComponent<T> ();

	/// <summary>
	/// Any line containing the text counts, so a fragment such as "shown" can match several
	/// messages.
	/// </summary>
	protected static int Logged (string text) => Debug.log.Count (line => line.Contains (text));

	protected static AdsManager Services () => Add<AdsManager> (typeof (gameConfigs), typeof (GameConfigs2015), typeof (NativePopUp), typeof (PlusButtonsAPIExample), typeof (AchievementUnlocker));
}
