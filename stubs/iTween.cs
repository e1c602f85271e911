// Stand-in for iTween: MoveTo and RotateAdd move and turn the object evenly over the given time.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 to;
	Vector3 turn;
	bool move;
	float time;
	float elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.move = true;
		tween.to = position;
		tween.time = time;
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.turn = amount;
		tween.time = time;
	}

	void Update()
	{
		float step = Math.Min(Time.deltaTime, time - elapsed);
		// Moves and turns evenly, unlike iTween, which eases by default (easeOutExpo).
		if (move)
			transform.position = Vector3.Lerp(transform.position, to, step / (time - elapsed));
		else
			transform.Rotate(turn * (step / time));
		elapsed += step;
		if (elapsed >= time)
			Destroy(this);
	}
}
