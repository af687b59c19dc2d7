using System;
using UnityEngine;


/**
 * 깔끔하게 start에서 하고 해당 컴포넌트는 삭제 한다. 
 */
public class xLocalize : MonoBehaviour
{
	public string	spriteName;
	
	void Start() {
		if( spriteName.CompareTo(string.Empty) == 0) {
			xMaster.makeOverwriteTexture(gameObject);
		} else {
			xMaster.SpriteChangeForLocalize(gameObject, spriteName);
		}
		Destroy(GetComponent<xLocalize>());
	}
}
