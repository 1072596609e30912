using UnityEngine;

/// <summary>
/// A button that shows a rewarded ad.
/// </summary>
public class ClassButtonAds : MonoBehaviour
{
	public virtual void Start()
	{
	}
}
