// Stand-in for uGUI (UnityEngine.EventSystems.UIBehaviour, UnityEngine.UI Graphic, Image, Text, Selectable, Button, InputField): components that keep their values.
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField] Graphic m_TargetGraphic;
		[SerializeField] bool m_Interactable = true;

		/// <summary>The graphic tinted by the control's state; the Image of its own object when not set.</summary>
		public Graphic targetGraphic
		{
			get
			{
				if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>();
				return m_TargetGraphic;
			}
			set { m_TargetGraphic = value; }
		}

		public Image image
		{
			get { return targetGraphic as Image; }
			set { m_TargetGraphic = value; }
		}

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}

		/// <summary>True when a click or an edit would reach it.</summary>
		public bool IsInteractable()
		{
			return m_Interactable && enabled && gameObject.activeInHierarchy;
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}

		/// <summary>The "OnClick" message (sent by the player for a click on this object).</summary>
		void OnClick()
		{
			if (IsInteractable()) m_OnClick.Invoke();
		}
	}

	public class InputField : Selectable
	{
		[SerializeField] string m_Text = "";

		public string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}
	}
}
