using UnityEngine;

/// <summary>
/// The fireball's icon: the ball is made at the pressed point and ends the disaster when it explodes
/// (BALL_DESTROYED); stopped, it shrinks away.
/// </summary>
public class ClassIconBallDisaster : ClassBaseIconDisaster
{
	public override void Start()
	{
		nameEventOver = ClassFireBall.BALL_DESTROYED;
		base.Start();
	}

	public override void stopDisaster()
	{
		if (cloneDisaster != null)
		{
			cloneDisaster.GetComponent<ClassFireBall>().cancelFireBall();
		}
	}
}
