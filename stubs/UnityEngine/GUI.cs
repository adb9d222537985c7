// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn; a button reports the
// player's pending click when it lies in the button, mapped through GUI.matrix and the open
// scroll view, and the first button hit takes the click.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        static Rect? scrollClip;
        static Vector2 scrollOffset;

        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static GUISkin skin;

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (PlayerLoop.click is not Vector2 click)
                return false;
            Vector3 p = matrix.InverseMultiplyPoint(new Vector3(click.x, click.y, 0));
            if (scrollClip is Rect clip)
            {
                if (!clip.Contains(p))
                    return false;
                p = p + new Vector3(scrollOffset.x, scrollOffset.y, 0);
            }
            if (!position.Contains(p))
                return false;
            PlayerLoop.click = null;
            return true;
        }

        public static void Box(Rect position, string text) { }

        public static void Box(Rect position, string text, GUIStyle style) { }

        /// <summary>
        /// Returns the scroll position moved by the player's pending scroll, kept inside the
        /// content; the content's point (viewRect.x, viewRect.y) shows at the view's corner.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            scrollPosition.x = System.Math.Clamp(scrollPosition.x + PlayerLoop.scroll.x, 0, System.Math.Max(0, viewRect.width - position.width));
            scrollPosition.y = System.Math.Clamp(scrollPosition.y + PlayerLoop.scroll.y, 0, System.Math.Max(0, viewRect.height - position.height));
            scrollClip = position;
            scrollOffset = new Vector2(viewRect.x + scrollPosition.x - position.x, viewRect.y + scrollPosition.y - position.y);
            return scrollPosition;
        }

        public static void EndScrollView() => scrollClip = null;
    }
}
