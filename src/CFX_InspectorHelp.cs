/*
 * Stores a title, help text, message type and Locked flag, which a context-menu command clears.
 */
using UnityEngine;

public class CFX_InspectorHelp : MonoBehaviour {

	public bool Locked;
	public string Title;
	public string HelpText;
	public int MsgType;
	
	[ContextMenu ("Unlock editing")]
	void Unlock () {
		Locked = false;
	}

}
