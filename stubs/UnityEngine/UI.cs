// Stand-in for Unity's UI package (UnityEngine.UI): Text, Image and Button as plain holders. A
// Button carries the handlers that the scene wires to it; the example delivers a player's tap.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick, onPress, onRelease;

		/// <summary>A tap reaches its handler only on a shown, interactable button that no
		/// CanvasGroup above it blocks.</summary>
		public bool Tappable
		{
			get
			{
				if (!interactable || !enabled || !gameObject.activeInHierarchy) return false;
				for (Transform t = transform; t != null; t = t.parent)
				{
					var g = t.gameObject.GetComponent<CanvasGroup>();
					if (g != null && (!g.interactable || !g.blocksRaycasts)) return false;
				}
				return true;
			}
		}

		public void Click() { if (Tappable && onClick != null) onClick(); }
		public void Press() { if (Tappable && onPress != null) onPress(); }
		public void Release() { if (Tappable && onRelease != null) onRelease(); }
	}
}
