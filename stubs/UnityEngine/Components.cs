// Stand-in for Unity's state-only components (Animator, Renderer, AudioSource, Camera, CanvasGroup,
// RectTransform), the UI, events and event-system types: they keep the state the scripts set, and a
// host or a test reads it. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools;

		public void SetBool (string name, bool value) => (bools ??= new Dictionary<string, bool> ()) [name] = value;
		public bool GetBool (string name) => bools != null && bools.TryGetValue (name, out var v) && v;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		Material own;

		// Each renderer gets a material of its own the first time it is asked for.
		public Material material => own ??= new Material ();
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class AudioSource : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true;
	}

	public class RectTransform : Component
	{
		public Vector3 localScale = Vector3.one;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		ButtonClickedEvent click;

		public ButtonClickedEvent onClick => click ??= new ButtonClickedEvent ();

		public class ButtonClickedEvent : UnityEvent
		{
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		List<UnityAction> calls;

		public void AddListener (UnityAction call) => (calls ??= new List<UnityAction> ()).Add (call);

		public void Invoke ()
		{
			foreach (var c in calls?.ToArray () ?? new UnityAction [0])
				c ();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
