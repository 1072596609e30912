using UnityEngine;
using System.Collections;

/// <summary>
/// The bee swarm's icon: the hive rises into the level from the pressed point, and each press on an
/// egg sends the swarm at it. After timeDisaster seconds, counted down on the level menu's timer, the
/// bees fly home; the empty hive (COUNT_BEE_0) ends the disaster.
/// </summary>
public class ClassIconBeeDisaster : ClassBaseIconDisaster
{
	public override void Start()
	{
		nameEventOver = ClassUley.COUNT_BEE_0;
		base.Start();
	}

	public override void launchDisaster(Vector3 pos)
	{
		base.launchDisaster(pos);
		ClassAchievements.MakeAchiByName(ClassAchievements.LAUNCH_SWARM);
		NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_DOWN, eggPressed);
		startTimer();
	}

	void eggPressed(object sender)
	{
		cloneDisaster.GetComponent<ClassUley>().startBeesFlyToAim(sender);
	}

	/// <summary>
	/// Time is up (or no egg is left): the timer goes and the bees fly home.
	/// </summary>
	public override void stopDisaster()
	{
		stopTimer();
		NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN, eggPressed);
		cloneDisaster.GetComponent<ClassUley>().startBeesFlyToHome();
	}
}
