/*
 * One static int that any script reads or writes without an instance.
 */
using UnityEngine;

public class Menu_Handler : MonoBehaviour {
	public static int selectedOverAllNum;
}
