using UnityEngine;

using UnityEngine.EventSystems;

/// <summary>
/// Base for shop icons. numIcon identifies the icon, and realCost is read by subclasses as a coin
/// amount.
/// </summary>
public class ClassIconButSliderShop : MonoBehaviour, IEventSystemHandler, IPointerUpHandler {
	
	#region IPointerUpHandler implementation
	
	public virtual void OnPointerUp (PointerEventData eventData) {
	}
	#endregion
	
	public int numIcon;
	public int realCost;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
