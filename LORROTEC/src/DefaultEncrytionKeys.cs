/*
 * Holds two byte arrays in the inspector and copies the array references, not their contents, to
 * and from an EncrytionKeys object.
 */
using UnityEngine;

public class DefaultEncrytionKeys : MonoBehaviour
{
	public byte[] keys;
	public byte[] iv;

	public void setDefaultData(EncrytionKeys a_EncrytionKeys)
	{
		keys = a_EncrytionKeys.Keys;
		iv = a_EncrytionKeys.Iv;
	}

	public void getDefaultData(ref EncrytionKeys a_EncrytionKeys)
	{
		a_EncrytionKeys.keys = keys;
		a_EncrytionKeys.iv = iv;
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
