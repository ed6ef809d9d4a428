using UnityEngine;
using System.Collections;

/// <summary>
/// Results of the random category; the other category scripts clear these static lists before a
/// round.
/// </summary>
public class RandomCategory : MonoBehaviour {
	public static ArrayList betul = new ArrayList ();
	public static ArrayList salah = new ArrayList ();
}
