using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys the whole GameObject, or only deactivates it when OnlyDeactivate is set, one second
/// after each enable, whatever the particle state.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	public bool OnlyDeactivate;

	void OnEnable() {
        StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive () {
		while(true) {
			yield return new WaitForSeconds(1f);
			if(OnlyDeactivate)
				this.gameObject.SetActive(false);
			else
				GameObject.Destroy(this.gameObject);
		}
	}
}
