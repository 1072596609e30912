// Stand-in for Unity's UI (UnityEngine.UI, .EventSystems, .Events): the components keep the state the
// scripts read and write. A button's onClick holds the listeners added in code and the persistent
// calls a scene or prefab wires (a target and a method name), which clones point at their own copies.
using System;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEventBase
	{
		internal List<UnityAction> listeners = new List<UnityAction>();
		internal List<KeyValuePair<Object, string>> persistent = new List<KeyValuePair<Object, string>>();

		public void RemoveAllListeners() { listeners.Clear(); }

		/// <summary>Host: a call kept with the scene or prefab, as the inspector would wire it (a GameObject target is switched on: SetActive(true)).</summary>
		public void AddPersistentListener(Object target, string methodName)
		{
			persistent.Add(new KeyValuePair<Object, string>(target, methodName));
		}

		internal void CloneFrom(UnityEventBase source, Func<Object, Object> remap)
		{
			listeners = new List<UnityAction>();
			persistent = source.persistent.ConvertAll(p => new KeyValuePair<Object, string>(remap(p.Key), p.Value));
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (var p in persistent.ToArray())
			{
				if (p.Key is GameObject go) go.SetActive(true);
				else if (p.Key is Component c && !c.destroyed) Engine.Send(c, p.Value);
			}
			foreach (UnityAction a in listeners.ToArray())
			{
				try { a(); }
				catch (Exception e) { Engine.Error(e); }
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface ISelectHandler : IEventSystemHandler
	{
		void OnSelect(BaseEventData eventData);
	}

	public class BaseEventData { }

	public class PointerEventData : BaseEventData { }

	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		private Material mat;

		public Color color { get; set; } = Color.white;

		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }

		internal override void AfterClone(Func<Object, Object> remap) { if (mat != null) mat = new Material(mat); }
	}

	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = string.Empty;

		public int fontSize { get; set; } = 14;

		/// <summary>About half the font size per character.</summary>
		public float preferredWidth { get { return (text ?? string.Empty).Length * fontSize * 0.5f; } }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;

		/// <summary>The Image on the same object.</summary>
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

		internal override void AfterClone(Func<Object, Object> remap)
		{
			var fresh = new ButtonClickedEvent();
			fresh.CloneFrom(onClick, remap);
			onClick = fresh;
		}
	}
}
