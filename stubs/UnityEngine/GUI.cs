// Stand-in for Unity's engine (not rebuilt here): immediate-mode GUI. Nothing is drawn: every call
// is recorded for the frame (Host.drawn), and a click that the host fed reaches the first Button
// or slider whose rect, through GUI.matrix, holds it.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public TextAnchor alignment;
		public int fontSize;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;

		public static void Label (Rect position, string text, GUIStyle style) { Host.Draw ("Label", position, text, style?.name); }
		public static void DrawTexture (Rect position, Texture image) { Host.Draw ("Texture", position, string.Empty, image?.name); }

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Host.Draw ("Button", position, text, style?.name);
			return Clicked (position) != null;
		}

		/// <summary>A click on the slider sets the value at the clicked point.</summary>
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			float? x = Clicked (position);
			if (x != null)
				value = leftValue + (x.Value - position.x) / position.width * (rightValue - leftValue);
			Host.Draw ("Slider", position, value.ToString ("0.##"), null);
			return value;
		}

		/// <summary>The click's x in GUI units when it falls in the rect and no control took it yet.</summary>
		static float? Clicked (Rect position)
		{
			if (Host.click == null)
				return null;
			Vector2 p = new Vector2 ((Host.click.Value.x - matrix.m03) / matrix.m00, (Host.click.Value.y - matrix.m13) / matrix.m11);
			if (!position.Contains (p))
				return null;
			Host.click = null;
			return p.x;
		}
	}
}
