// Stand-in for Unity 4's legacy GUI: GUIText, GUITexture (HitTest against its rect on screen:
// transform position times the screen size plus pixelInset), GUI.Button (true when a click or a
// touch lands in its rect this frame), GUI.DrawTexture and GUIUtility.RotateAroundPivot. What OnGUI
// draws is listed on the text screen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIElement : Behaviour { }

    public sealed class GUIText : GUIElement
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
        public int fontSize;
        public Vector2 pixelOffset;
    }

    public sealed class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height)
                .Contains(screenPosition);
        }
    }

    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();
        internal static float angle;

        internal static void Begin() => drawn.Clear();

        /// <summary>Rect in GUI coordinates (origin top left); clicks and touches come from the bottom left.</summary>
        public static bool Button(Rect position, string text)
        {
            drawn.Add("(" + text + ")");
            return Input.clicks.Concat(Input.touches.Where(t => t.phase == TouchPhase.Began).Select(t => t.position))
                .Any(p => position.Contains(new Vector2(p.x, Screen.height - p.y)));
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add($"{{{image?.name} {angle:0}°}}");
            angle = 0;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
    }
}
