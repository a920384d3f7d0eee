/*
 * Holds a static brightness value shared across scripts, starting at zero.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
	public static float brightness=0;
}
