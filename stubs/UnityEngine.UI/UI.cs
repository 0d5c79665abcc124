// Stand-in for uGUI (UnityEngine.UI Graphic, Image, Text, Button, InputField): components that keep their values.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";

		public string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}
	}

	public class Button : MonoBehaviour
	{
		/// <summary>The graphic tinted by the button's state, if it is the Image of its own object.</summary>
		public Image image
		{
			get { return GetComponent<Graphic>() as Image; }
		}

		[SerializeField] UnityEvent m_OnClick = new UnityEvent();

		public UnityEvent onClick
		{
			get { return m_OnClick; }
		}

		/// <summary>The "OnClick" message (sent by the player for a click on this object).</summary>
		void OnClick()
		{
			if (enabled && gameObject.activeInHierarchy) m_OnClick.Invoke();
		}
	}

	public class InputField : MonoBehaviour
	{
		[SerializeField] string m_Text = "";

		public string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}
	}
}
