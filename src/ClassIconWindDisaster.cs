using UnityEngine;
using System.Collections;

/// <summary>
/// The wind's icon: a press left of the screen's middle blows to the left, right of it to the right;
/// the arrow made there shows the way. Every dynamic object is blown for timeDisaster seconds,
/// counted down on the level menu's timer.
/// </summary>
public class ClassIconWindDisaster : ClassBaseIconDisaster
{
	public override void pressField(Vector3 pos)
	{
		ClassIconController.coursVeter = pos.x < 0 ? 1f : -1f;
		startDisaster(pos);
	}

	public override void launchDisaster(Vector3 pos)
	{
		base.launchDisaster(pos);
		cloneDisaster.transform.localScale = new Vector3(-ClassIconController.coursVeter, 1f, 1f);
		NotificationCenter.getI.postNotification(ClassStrelkaWind.STRELKA_SELECTED, cloneDisaster);
		ClassAchievements.MakeAchiByName(ClassAchievements.LAUNCH_WIND);
		ClassDynamicObjects.StartOrStopVeterAll(true);
		startTimer();
	}

	/// <summary>
	/// The wind stops, the timer and the arrow go.
	/// </summary>
	public override void stopDisaster()
	{
		stopTimer();
		ClassDynamicObjects.StartOrStopVeterAll(false);
		base.stopDisaster();
	}
}
