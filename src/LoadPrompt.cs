/*
 * Cycles a prompt sprite through images named 1 to 6, starting from a random one. Every 5 seconds
 * Cut sets key to -1. Update then fades the panel out and switches to the next image, wrapping 5
 * back to 0. With key at 1 it fades the panel in, then sets key to 0 and schedules the next Cut.
 * At speed 1 each fade takes about one second.
 */
using UnityEngine;

public class LoadPrompt : MonoBehaviour {
	public UISprite promptSprite;
	private UIPanel panel;
	private int key;
	private int index;
	private float speed = 1.0f;

	void Start () {
		index = Random.Range (0, 6);
		RandomImage (index);
		panel = transform.GetComponent<UIPanel> ();
		Invoke ("Cut", 5);
	}

	void Cut () {
		key = -1;
	}

	void Update () {
		if (key == -1) {
			panel.alpha -= speed * Time.deltaTime;
			if (panel.alpha <= 0) {
				key = 1;
				index ++;
				if (index > 5) {
					index = 0;
				}
				RandomImage (index);
			}
		} else if (key == 1) {
			panel.alpha += speed * Time.deltaTime;
			if (panel.alpha >= 1.0f) {
				key = 0;
				Invoke("Cut", 5);
			}
		}
	
	}

	void RandomImage (int _index) {
		switch (_index) {
		case 0:
			promptSprite.spriteName = "1";
			break;
		case 1:
			promptSprite.spriteName = "2";
			break;
		case 2:
			promptSprite.spriteName = "3";
			break;
		case 3:
			promptSprite.spriteName = "4";
			break;
		case 4:
			promptSprite.spriteName = "5";
			break;
		case 5:
			promptSprite.spriteName = "6";
			break;
		}
		promptSprite.MakePixelPerfect ();
	}
}
