// Stand-in for UnityEngine.EventSystems (Unity UI events): pointer handler interfaces, PointerEventData, and PointerInput to click and drag.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    /// <summary>Only the selection: a click selects the Button it presses, or nothing.</summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public GameObject currentSelectedGameObject { get; internal set; }
    }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public GameObject pointerPress { get; set; }
    }

    /// <summary>
    /// Stand-in only: what a finger does on the screen. An object's screen position is its
    /// transform.position x, y. A press or release lands on the topmost raycast target there (see
    /// Raycast); handlers are found on that object or its nearest ancestor that has one (every such
    /// enabled component of that object is called); handler exceptions go to PlayerLoop.Exceptions.
    /// </summary>
    public static class PointerInput
    {
        /// <summary>
        /// What the last press reached: the object whose click (for Drag: press) handler got it, else
        /// the object hit (null: nothing there).
        /// </summary>
        public static GameObject Reached { get; private set; }

        /// <summary>
        /// Press and release at target's screen position: OnPointerDown, OnPointerUp, OnPointerClick
        /// on what is hit there (a Button's click invokes onClick when it is active, enabled and
        /// interactable). False when no handler got it, e.g. target is covered or not active in
        /// hierarchy. Mouse0 / mouse button 0 read as pressed during the next frame.
        /// </summary>
        public static bool Click(GameObject target)
        {
            Reached = null;
            if (target == null || !target.activeInHierarchy || target.IsTemplate)
            {
                return false;
            }
            Vector2 pos = ScreenPosition(target);
            Input.mousePosition = pos;
            Input.PressKey(KeyCode.Mouse0);
            var hit = Raycast(pos);
            if (hit == null)
            {
                return false;
            }
            var data = NewData(pos, hit);

            bool handled = false;
            EventSystem.current.currentSelectedGameObject = null;
            var down = Handlers<IPointerDownHandler>(hit);
            var click = Handlers<IPointerClickHandler>(hit);
            data.pointerPress = down.Key ?? click.Key;
            Reached = click.Key ?? data.pointerPress ?? hit;
            foreach (var h in down.Value)
            {
                handled = true;
                Call(() => h.OnPointerDown(data));
            }
            foreach (var h in Handlers<IPointerUpHandler>(hit).Value)
            {
                handled = true;
                Call(() => h.OnPointerUp(data));
            }
            foreach (var h in click.Value)
            {
                if (h is Button button)
                {
                    if (!button.IsActive() || !button.IsInteractable())
                    {
                        continue;
                    }
                }
                handled = true;
                if (h is Button pressed)
                {
                    EventSystem.current.currentSelectedGameObject = pressed.gameObject;
                }
                Call(() => h.OnPointerClick(data));
            }
            return handled;
        }

        /// <summary>
        /// Press at from's screen position, `steps` OnDrag calls moving to to's (OnPointerEnter on
        /// what is hit there before the last one), release: OnPointerUp on the pressed handler with
        /// pointerCurrentRaycast.gameObject == what is hit at to's position (null to = released over
        /// nothing), then OnPointerExit on it.
        /// </summary>
        public static void Drag(GameObject from, GameObject to, int steps = 5)
        {
            Reached = null;
            if (from == null || !from.activeInHierarchy || from.IsTemplate)
            {
                return;
            }
            Vector2 start = ScreenPosition(from);
            Vector2 end = to != null ? ScreenPosition(to) : start;
            var hit = Raycast(start);
            if (hit == null)
            {
                return;
            }
            var data = NewData(start, hit);
            Input.mousePosition = start;

            var down = Handlers<IPointerDownHandler>(hit);
            data.pointerPress = down.Key;
            Reached = down.Key ?? hit;
            foreach (var h in down.Value)
            {
                Call(() => h.OnPointerDown(data));
            }

            var drag = Handlers<IDragHandler>(hit);
            foreach (var h in Handlers<IBeginDragHandler>(hit).Value)
            {
                Call(() => h.OnBeginDrag(data));
            }
            steps = Math.Max(1, steps);
            GameObject over = null;
            for (int i = 1; i <= steps; i++)
            {
                if (i == steps && to != null)
                {
                    over = Raycast(end);
                    data.pointerCurrentRaycast = new RaycastResult { gameObject = over };
                    if (over != null)
                    {
                        foreach (var h in Handlers<IPointerEnterHandler>(over).Value)
                        {
                            Call(() => h.OnPointerEnter(data));
                        }
                    }
                }
                Vector2 p = Vector2.Lerp(start, end, i / (float)steps);
                data.position = p;
                Input.mousePosition = p;
                if (i == steps)
                {
                    data.pointerCurrentRaycast = new RaycastResult { gameObject = over };
                }
                foreach (var h in drag.Value)
                {
                    Call(() => h.OnDrag(data));
                }
            }

            data.pointerCurrentRaycast = new RaycastResult { gameObject = over };
            foreach (var h in Handlers<IPointerUpHandler>(data.pointerPress ?? hit).Value)
            {
                Call(() => h.OnPointerUp(data));
            }
            foreach (var h in Handlers<IEndDragHandler>(hit).Value)
            {
                Call(() => h.OnEndDrag(data));
            }
            if (over != null)
            {
                foreach (var h in Handlers<IPointerExitHandler>(over).Value)
                {
                    Call(() => h.OnPointerExit(data));
                }
            }
        }

        private static PointerEventData NewData(Vector2 pos, GameObject over)
        {
            return new PointerEventData
            {
                position = pos,
                pointerCurrentRaycast = new RaycastResult { gameObject = over },
            };
        }

        private static Vector2 ScreenPosition(GameObject go) => go.transform.position;

        /// <summary>
        /// The topmost raycast target at a screen point: an enabled Graphic with raycastTarget whose
        /// rect (position ± sizeDelta × lossyScale / 2) holds the point, on an active object with no
        /// CanvasGroup on it or above that lets raycasts through. What is drawn later covers what is
        /// drawn earlier: later roots, later siblings, children over their parent.
        /// </summary>
        private static GameObject Raycast(Vector2 point)
        {
            GameObject hit = null;
            foreach (var go in PlayerLoop.s_objects.ToArray())
            {
                if (go.m_transform.m_parent == null && !go.m_destroyed && !go.IsTemplate)
                {
                    hit = Raycast(go.m_transform, point) ?? hit;
                }
            }
            return hit;
        }

        private static GameObject Raycast(Transform t, Vector2 point)
        {
            var go = t.m_gameObject;
            if (!go.m_activeSelf || go.m_destroyed)
            {
                return null;
            }
            GameObject hit = null;
            var corners = new Vector3[4];
            foreach (var c in go.m_components)
            {
                if (c is CanvasGroup g && !g.m_destroyed && g.enabled && !g.blocksRaycasts)
                {
                    return null;
                }
                if (c is Graphic graphic && !c.m_destroyed && graphic.enabled && graphic.raycastTarget)
                {
                    ((RectTransform)t).GetWorldCorners(corners);
                    if (point.x >= corners[0].x && point.x <= corners[2].x && point.y >= corners[0].y && point.y <= corners[2].y)
                    {
                        hit = go;
                    }
                }
            }
            foreach (var child in t.m_children.ToArray())
            {
                hit = Raycast(child, point) ?? hit;
            }
            return hit;
        }

        /// <summary>The object itself or its nearest ancestor with an active, enabled T, and all its T's.</summary>
        private static KeyValuePair<GameObject, List<T>> Handlers<T>(GameObject start) where T : class
        {
            for (var t = start.transform; t != null; t = t.parent)
            {
                var list = new List<T>();
                foreach (var c in t.gameObject.m_components.ToArray())
                {
                    if (c is T h && !c.m_destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled))
                    {
                        list.Add(h);
                    }
                }
                if (list.Count > 0)
                {
                    return new KeyValuePair<GameObject, List<T>>(t.gameObject, list);
                }
            }
            return new KeyValuePair<GameObject, List<T>>(null, new List<T>());
        }

        private static void Call(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception e)
            {
                PlayerLoop.Report(e);
            }
        }
    }
}
