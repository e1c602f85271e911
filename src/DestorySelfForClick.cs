/*
 * Hides its GameObject via NGUITools.SetActive instead of destroying it.
 */
using UnityEngine;
/// <summary>
/// 点击消失
/// </summary>
public class DestorySelfForClick : MonoBehaviour {

	void DestorySelf(){
		NGUITools.SetActive(gameObject, false);
	}
}
