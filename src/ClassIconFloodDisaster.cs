using UnityEngine;

/// <summary>
/// The flood's icon: the water rises from below the screen and recedes; WATER_OVER ends the disaster,
/// and the eggs are then out of the water.
/// </summary>
public class ClassIconFloodDisaster : ClassBaseIconDisaster
{
	public override void Start()
	{
		nameEventOver = ClassWaterDisaster.WATER_OVER;
		base.Start();
	}

	public override void launchDisaster(Vector3 pos)
	{
		base.launchDisaster(pos);
		ClassAchievements.MakeAchiByName(ClassAchievements.LAUNCH_FLOOD);
	}

	public override void endDisaster()
	{
		foreach (Egg egg in Egg.ArrEggsObjClass)
		{
			egg.stopActionWater();
		}
		base.endDisaster();
	}
}
