using UnityEngine;

/// <summary>
/// The rift icon: the knife (prefabDisaster) is placed at the pressed point and every ground under it
/// splits into two pieces with the knife's width cut out; CREATE_RAZLOM ends the disaster.
/// </summary>
public class ClassLandDisaster : ClassBaseIconDisaster
{
	public static GameObject cloneNozh;

	public static float nozhHalfWidth;

	public override void Start()
	{
		nameEventOver = ClassGroundRazlom.CREATE_RAZLOM;
		base.Start();
	}

	public override void launchDisaster(Vector3 pos)
	{
		base.launchDisaster(pos);
		ClassAchievements.MakeAchiByName(ClassAchievements.LAUNCH_LANDSLIDE);
		cloneNozh = cloneDisaster;
		nozhHalfWidth = cloneNozh.GetComponent<Renderer>().bounds.extents.x;
		if (ClassFingerStartRazlom.FingerStartRazlom != null)
		{
			ClassFingerStartRazlom.FingerStartRazlom.nozhStart();
		}
		bool isRazlom = false;
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("ground"))
		{
			ClassGroundRazlom ground = go.GetComponent<ClassGroundRazlom>();
			if (ground != null && Mathf.Abs(pos.x - go.transform.position.x) < ground.groundHalfWidth)
			{
				ground.createRazlom();
				isRazlom = true;
			}
		}
		// No ground there: nothing splits, and the disaster is over.
		if (!isRazlom)
		{
			endDisaster();
		}
	}
}
