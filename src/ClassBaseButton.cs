/*
 * Base button that handles a mouse press in one of two ways. If no receiver is registered, it
 * posts BUTTON_DOWN notifications. Once waitClickEvent has registered one, it calls that
 * receiver's method through SendMessage instead. An optional one-touch mode locks the button after
 * its first press until setIsLock(false) clears it. The static IsMouseDown flag is shared by every
 * button: UI selection sets it and pointer-up clears it. Coroutines fade bImage's alpha out or in,
 * and can destroy the object at the end.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClassBaseButton : MonoBehaviour, ISelectHandler, IEventSystemHandler, IPointerUpHandler
{
	public static string BUTTON_DOWN = "BUTTON_DOWN";

	public static string BUTTON_UP = "BUTTON_UP";

	public bool isOnlyOneTouth;

	public string nameEvent = string.Empty;

	private bool isLock;

	private GameObject objectReceiveEvent;

	private string nameFucntion;

	public Image bImage;

	public static bool IsMouseDown = false;

	public virtual void Start()
	{
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		ClassBaseButton.IsMouseDown = false;
	}

	public void OnSelect(BaseEventData eventData)
	{
		ClassBaseButton.IsMouseDown = true;
		MonoBehaviour.print("ClassBaseButton OnSelect ");
		NotificationCenter.getI.postNotification(ClassBaseButton.BUTTON_DOWN, base.gameObject);
	}

	public void waitClickEvent(GameObject receiver, string _nameFucntion)
	{
		this.objectReceiveEvent = receiver;
		this.nameFucntion = _nameFucntion;
	}

	public void setIsLock(bool isValueLock)
	{
		this.isLock = isValueLock;
	}

	public virtual void OnMouseDown()
	{
		if (this.isLock)
		{
			return;
		}
		if (this.objectReceiveEvent == null)
		{
			MonoBehaviour.print("ClassBaseButton OnMouseDown");
			// The name-specific event is posted first, then the generic one, so a listener can
			// follow one button or all of them.
			NotificationCenter.getI.postNotification(this.nameEvent + ClassBaseButton.BUTTON_DOWN, base.gameObject);
			NotificationCenter.getI.postNotification(ClassBaseButton.BUTTON_DOWN, base.gameObject);
		}
		else
		{
			this.objectReceiveEvent.SendMessage(this.nameFucntion);
		}
		// This is assigned after the press is handled, so a one-touch button still fires on its
		// first press.
		this.isLock = this.isOnlyOneTouth;
	}

	public void startAlphaTo0(bool isDestory = true, float step = 0.08f)
	{
		// Unity rejects StartCoroutine on an inactive GameObject, so the fade is skipped there.
		if (base.gameObject.activeSelf)
		{
			base.StartCoroutine(this.setAlpha0(isDestory, step));
		}
	}

	public IEnumerator setAlpha0(bool isDestory = true, float step = 0.08f)
	{
		float alpha = 1f;
		// With step 0.08 the loop sets 1, 0.92, … 0.04 over 13 frames and exits once alpha goes
		// negative, so endActionAlpha0 sets the final exact 0.
		while (alpha >= 0f)
		{
			Color c = this.bImage.color;
			c.a = alpha;
			this.bImage.color = c;
			yield return new WaitForEndOfFrame();
			alpha -= step;
		}
		this.endActionAlpha0();
		if (isDestory)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		yield break;
	}

	public virtual void endActionAlpha0()
	{
		Color color = this.bImage.color;
		color.a = 0f;
		this.bImage.color = color;
		base.StopCoroutine(this.setAlpha0(true, 0.08f));
	}

	public void startAlphaTo1(bool isDestory = false, float step = 0.08f)
	{
		if (base.gameObject.activeSelf)
		{
			base.StartCoroutine(this.setAlpha1(isDestory, step));
		}
	}

	public IEnumerator setAlpha1(bool isDestory = false, float step = 0.08f)
	{
		float alpha = 0f;
		// Counting up, the last value set is about 0.96 before alpha passes 1, and endActionAlpha1
		// then sets exactly 1.
		while (alpha <= 1f)
		{
			Color c = this.bImage.color;
			c.a = alpha;
			this.bImage.color = c;
			yield return new WaitForEndOfFrame();
			alpha += step;
		}
		this.endActionAlpha1();
		if (isDestory)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		yield break;
	}

	public virtual void endActionAlpha1()
	{
		Color color = this.bImage.color;
		color.a = 1f;
		this.bImage.color = color;
		base.StopCoroutine(this.setAlpha0(true, 0.08f));
	}
}
