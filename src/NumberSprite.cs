/*
 * Shows a whole number with one digit sprite per place: digits holds the places from the lowest up,
 * each place gets the sprite named after its digit, and the places above the number are hidden.
 */
using UnityEngine;

public class NumberSprite : MonoBehaviour {
	
	public UISprite[] digits;
	
	public void Refresh(int num)
	{
		string text = num.ToString();
		for(int i = 0; i < digits.Length; i++)
		{
			if(i < text.Length)
			{
				digits[i].spriteName = text[text.Length - 1 - i].ToString();
				digits[i].enabled = true;
			}
			else
			{
				digits[i].enabled = false;
			}
		}
	}
}
