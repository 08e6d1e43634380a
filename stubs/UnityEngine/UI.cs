// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems)
// and the immediate-mode GUILayout: the components keep what the scripts set; a Button's onClick
// runs when the host or a test clicks it, a click flips a Toggle, and GUILayout.Button answers true
// for the label clicked.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal abstract UnityEventBase Copy();
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		private List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { this.listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in this.listeners.ToArray()) a(); }
		internal override UnityEventBase Copy() { UnityEvent e = (UnityEvent)this.MemberwiseClone(); e.listeners = new List<UnityAction>(this.listeners); return e; }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		private List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { this.listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in this.listeners.ToArray()) a(arg0); }
		internal override UnityEventBase Copy() { UnityEvent<T0> e = (UnityEvent<T0>)this.MemberwiseClone(); e.listeners = new List<UnityAction<T0>>(this.listeners); return e; }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return this.transform as RectTransform ?? this.gameObject.AddComponent<RectTransform>(); } }
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite { get; set; }
		public Type type { get; set; }
		public float fillAmount { get { return this.fill; } set { this.fill = Mathf.Clamp01(value); } }
		private float fill = 1f;
	}

	public class RawImage : MaskableGraphic { }

	public class Selectable : EventSystems.UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		private bool on = true;
		public bool isOn { get { return this.on; } set { if (this.on == value) return; this.on = value; this.onValueChanged.Invoke(value); } }
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1f;
		private float current;
		public float value
		{
			get { return this.current; }
			set { float v = Mathf.Clamp(value, this.minValue, this.maxValue); if (v == this.current) return; this.current = v; this.onValueChanged.Invoke(v); }
		}
	}

	public class InputField : Selectable
	{
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		private string current = "";
		public string text { get { return this.current; } set { if (this.current == value) return; this.current = value ?? ""; this.onValueChanged.Invoke(this.current); } }
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}
}

namespace UnityEngine
{
	public sealed class GUILayoutOption { internal GUILayoutOption() { } }

	/// <summary>Draws nothing; Button answers true for the label the host clicked this frame (Engine.ClickGUI).</summary>
	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			if (Engine.guiClick != text) return false;
			// The click is used up, so only the first Button drawn with that label answers true.
			// Unity answers per real mouse event.
			Engine.guiClick = null;
			return true;
		}
		/// <summary>
		/// The text always comes back unchanged, so no typing reaches the caller. Unity returns the
		/// edited text.
		/// </summary>
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return text; }
	}
}
