using UnityEngine;

	
public class ClassLink :  ClassDynamicObjects
{
		
		#region implemented abstract members of ClassBaseGameObject
		public override void Start ()
		{
				base.Start ();
			isCalculateMaxSpeed = false;
		}
		
		#endregion
}
