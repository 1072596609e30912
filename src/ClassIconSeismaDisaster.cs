using UnityEngine;

/// <summary>
/// The earthquake's icon: every ground shakes until SEISMA_OVER ends the disaster.
/// </summary>
public class ClassIconSeismaDisaster : ClassBaseIconDisaster
{
	public override void Start()
	{
		nameEventOver = ClassGroundSeisma.SEISMA_OVER;
		base.Start();
	}

	public override void launchDisaster(Vector3 pos)
	{
		base.launchDisaster(pos);
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("ground"))
		{
			ClassGroundSeisma ground = go.GetComponent<ClassGroundSeisma>();
			if (ground != null)
			{
				ground.createSeisma();
			}
		}
	}
}
