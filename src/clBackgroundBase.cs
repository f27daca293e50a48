/*
 * Common base for background scenes, giving each one a shared randomCharacter reference.
 */
using UnityEngine;

public class clBackgroundBase : MonoBehaviour
{
	public clRandomCharacter randomCharacter;
}
