/*
 * Moves a camera rig between three lateral lanes, shakes a child layer and eases this object back
 * to a normal pose. Left or Right with a lane index calls Speed, which fixes a velocity from the
 * current distance, then Update translates moveCamera each frame until it snaps onto the anchor
 * that Point resolves; both read the Global size-skill flags. RotateToNormal makes Update blend
 * this object toward normalTransfrom's rotation and moveCamera's position. The remaining public
 * methods set poses directly.
 */
using UnityEngine;

public class CameraTransfrom : MonoBehaviour
{
	public Transform normalTransfrom;
	public Transform caveTransfrom;
	public Transform jumpTransfrom;
	public Transform stoneTransfrom;
	public Transform stoneFoces;
	public Transform pointL;
	public Transform pointI;
	public Transform pointR;
	public Transform bPointL;
	public Transform bPointI;
	public Transform bPointR;
	public Transform sPointL;
	public Transform sPointI;
	public Transform sPointR;
	public Transform initPoint;
	public Transform bigPoint;
	public Transform smallPoint;
	public float speedR = 5f;
	public float speedT = 1f;
	public float lateralTime = 0.3f;
	/// <summary>
	/// Lane speed in units per second, set by Speed so that a lane move takes about lateralTime
	/// seconds.
	/// </summary>
	private float lateralV;
	/// <summary>
	/// Lane index 1, 2 or 3, stored by Speed and read by Point.
	/// </summary>
	private int targetWay;
	private Transform myTransform;
	public Transform moveCamera;
	public Transform cameraShakeLayer;
	private bool lbv_shake;
	private bool left;
	private bool right;
	private bool toNormalRotate;
	private bool toNormalPostion;
	/// <summary>
	/// Shake direction: 0 moves the shake layer left, 1 moves it right.
	/// </summary>
	private int tempi_state;

	private void Start()
	{
		// InitState also fills this, in case it runs before Start.
		myTransform = transform;
	}

	private void Update()
	{
		if (toNormalRotate)
		{
			// A factor of deltaTime * speedR covers a fixed fraction of the remaining angle each
			// frame, so the turn slows as it nears the target.
			myTransform.rotation = Quaternion.Lerp(myTransform.rotation, normalTransfrom.rotation, Time.deltaTime * speedR);
			// Only an exact zero angle ends the blend.
			if (Quaternion.Angle(transform.rotation, normalTransfrom.rotation) == 0f)
			{
				toNormalRotate = false;
			}
		}
		if (toNormalPostion)
		{
			myTransform.position = Vector3.Lerp(myTransform.position, moveCamera.position, Time.deltaTime * speedT);
			// Within one unit it snaps, which cuts off the slow tail of the eased approach.
			if (Vector3.Distance(myTransform.position, moveCamera.position) < 1f)
			{
				toNormalPostion = false;
				myTransform.position = moveCamera.position;
			}
		}
		if (lbv_shake)
		{
			// Each frame moves the layer at 5 units per second and schedules a flip of tempi_state
			// 0.01 s later, so the layer swings back and forth until ShakeOver.
			switch (tempi_state)
			{
			case 0:
				Invoke("shakeForRight", 0.01f);
				cameraShakeLayer.Translate(Vector3.left * 5f * Time.deltaTime);
				break;
			case 1:
				Invoke("shakeForLeft", 0.01f);
				cameraShakeLayer.Translate(Vector3.right * 5f * Time.deltaTime);
				break;
			}
		}
		if (left)
		{
			moveCamera.Translate(Vector3.left * lateralV * Time.deltaTime);
			// Only x and z are compared, with y taken from moveCamera. The limit is two frames of
			// travel, and the next line snaps the rig exactly onto the anchor.
			if (Vector3.Distance(moveCamera.position, new Vector3(Point().position.x, moveCamera.position.y, Point().position.z)) < lateralV * 2f * Time.deltaTime)
			{
				moveCamera.position = Point().position;
				left = false;
			}
		}
		if (right)
		{
			moveCamera.Translate(Vector3.right * lateralV * Time.deltaTime);
			if (Vector3.Distance(moveCamera.position, new Vector3(Point().position.x, moveCamera.position.y, Point().position.z)) < lateralV * 2f * Time.deltaTime)
			{
				moveCamera.position = Point().position;
				right = false;
			}
		}
	}

	public void InitState()
	{
		if (myTransform == null)
		{
			myTransform = transform;
		}
		left = false;
		right = false;
		// Puts the rig on the middle lane and this object on initPoint, and cancels any pending
		// blend or lane move.
		moveCamera.position = pointI.position;
		moveCamera.rotation = pointI.rotation;
		myTransform.position = initPoint.position;
		myTransform.rotation = initPoint.rotation;
		toNormalRotate = false;
		toNormalPostion = false;
	}

	public void RotateToNormal()
	{
		toNormalRotate = true;
		toNormalPostion = true;
	}

	public void RestartNormalState()
	{
		left = false;
		right = false;
		moveCamera.position = pointI.position;
		moveCamera.rotation = pointI.rotation;
		// Applies the normal pose at once, without the eased blend of RotateToNormal.
		myTransform.rotation = normalTransfrom.rotation;
		myTransform.position = moveCamera.position;
		moveCamera.position = pointI.position;
		moveCamera.rotation = pointI.rotation;
	}

	public void RestartNormalPosition()
	{
	}

	/// <summary>
	/// Divides the distance to the lane anchor by lateralTime; for example, 3 units with
	/// lateralTime 0.3 gives 10 units per second. An unknown way leaves lateralV unchanged but is
	/// still stored.
	/// </summary>
	private void Speed(int way)
	{
		switch (way)
		{
		case 1:
			if (Global.Skill_SuperBig)
			{
				lateralV = Vector3.Distance(moveCamera.position, bPointL.position) / lateralTime;
			}
			else if (Global.Skill_SuperSmall)
			{
				lateralV = Vector3.Distance(moveCamera.position, sPointL.position) / lateralTime;
			}
			else
			{
				lateralV = Vector3.Distance(moveCamera.position, pointL.position) / lateralTime;
			}
			break;
		case 2:
			if (Global.Skill_SuperBig)
			{
				lateralV = Vector3.Distance(moveCamera.position, bPointI.position) / lateralTime;
			}
			else if (Global.Skill_SuperSmall)
			{
				lateralV = Vector3.Distance(moveCamera.position, sPointI.position) / lateralTime;
			}
			else
			{
				lateralV = Vector3.Distance(moveCamera.position, pointI.position) / lateralTime;
			}
			break;
		case 3:
			if (Global.Skill_SuperBig)
			{
				lateralV = Vector3.Distance(moveCamera.position, bPointR.position) / lateralTime;
			}
			else if (Global.Skill_SuperSmall)
			{
				lateralV = Vector3.Distance(moveCamera.position, sPointR.position) / lateralTime;
			}
			else
			{
				lateralV = Vector3.Distance(moveCamera.position, pointR.position) / lateralTime;
			}
			break;
		}
		targetWay = way;
	}

	/// <summary>
	/// Returns the same anchor that Speed measured against, checking the big flag before the small
	/// one. Any other index logs an error and returns null.
	/// </summary>
	private Transform Point()
	{
		switch (targetWay)
		{
		case 1:
			if (Global.Skill_SuperBig)
			{
				return bPointL;
			}
			if (Global.Skill_SuperSmall)
			{
				return sPointL;
			}
			return pointL;
		case 2:
			if (Global.Skill_SuperBig)
			{
				return bPointI;
			}
			if (Global.Skill_SuperSmall)
			{
				return sPointI;
			}
			return pointI;
		case 3:
			if (Global.Skill_SuperBig)
			{
				return bPointR;
			}
			if (Global.Skill_SuperSmall)
			{
				return sPointR;
			}
			return pointR;
		default:
			Debug.LogError("targWay is error");
			return null;
		}
	}

	public void SuperBigForce()
	{
		left = false;
		right = false;
		moveCamera.position = bigPoint.position;
		moveCamera.rotation = bigPoint.rotation;
	}

	public void SuperSmallForce()
	{
		left = false;
		right = false;
		moveCamera.position = smallPoint.position;
		moveCamera.rotation = smallPoint.rotation;
	}

	public void JoinBossLevel()
	{
		myTransform.position = stoneTransfrom.position;
		myTransform.rotation = stoneTransfrom.rotation;
	}

	public void JoinBossOver()
	{
		myTransform.position = moveCamera.position;
		myTransform.rotation = moveCamera.rotation;
	}

	private void shakeForLeft()
	{
		tempi_state = 0;
	}

	private void shakeForRight()
	{
		tempi_state = 1;
	}

	/// <summary>
	/// Speed runs before the flag is set, so Update uses the new lane's velocity; clearing right
	/// keeps the two directions from running together.
	/// </summary>
	public void Left(int way)
	{
		Speed(way);
		right = false;
		left = true;
	}

	public void Right(int way)
	{
		Speed(way);
		left = false;
		right = true;
	}

	public void Shake()
	{
		lbv_shake = true;
		// After 0.2 seconds ShakeOver stops the swing and puts the layer back on this object's
		// position.
		Invoke("ShakeOver", 0.2f);
	}

	private void ShakeOver()
	{
		lbv_shake = false;
		cameraShakeLayer.position = myTransform.position;
	}
}
