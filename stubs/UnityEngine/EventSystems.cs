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
    /// transform.position x, y. Handlers are found on the object or its nearest ancestor that has one
    /// (every such enabled component of that object is called); handler exceptions go to PlayerLoop.Exceptions.
    /// </summary>
    public static class PointerInput
    {
        /// <summary>
        /// Press and release on target: OnPointerDown, OnPointerUp, OnPointerClick (a Button's click
        /// invokes onClick when it is active, enabled and interactable). False, and nothing happens,
        /// when target is not active in hierarchy or a CanvasGroup on it or above blocks raycasts or
        /// is not interactable. Mouse0 / mouse button 0 read as pressed during the next frame.
        /// </summary>
        public static bool Click(GameObject target)
        {
            if (target == null || !target.activeInHierarchy || target.IsTemplate || Blocked(target))
            {
                return false;
            }
            Vector2 pos = ScreenPosition(target);
            Input.mousePosition = pos;
            Input.PressKey(KeyCode.Mouse0);
            var data = NewData(pos, target);

            bool handled = false;
            EventSystem.current.currentSelectedGameObject = null;
            var down = Handlers<IPointerDownHandler>(target);
            var click = Handlers<IPointerClickHandler>(target);
            data.pointerPress = down.Key ?? click.Key;
            foreach (var h in down.Value)
            {
                handled = true;
                Call(() => h.OnPointerDown(data));
            }
            foreach (var h in Handlers<IPointerUpHandler>(target).Value)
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
        /// Press on from, `steps` OnDrag calls moving from from's screen position to to's (OnPointerEnter
        /// on to before the last one), release: OnPointerUp on the pressed handler with
        /// pointerCurrentRaycast.gameObject == to (null to = released over nothing), then OnPointerExit on to.
        /// </summary>
        public static void Drag(GameObject from, GameObject to, int steps = 5)
        {
            if (from == null || !from.activeInHierarchy || from.IsTemplate)
            {
                return;
            }
            Vector2 start = ScreenPosition(from);
            Vector2 end = to != null ? ScreenPosition(to) : start;
            var data = NewData(start, from);
            Input.mousePosition = start;

            var down = Handlers<IPointerDownHandler>(from);
            data.pointerPress = down.Key;
            foreach (var h in down.Value)
            {
                Call(() => h.OnPointerDown(data));
            }

            var drag = Handlers<IDragHandler>(from);
            foreach (var h in Handlers<IBeginDragHandler>(from).Value)
            {
                Call(() => h.OnBeginDrag(data));
            }
            steps = Math.Max(1, steps);
            for (int i = 1; i <= steps; i++)
            {
                if (i == steps && to != null)
                {
                    data.pointerCurrentRaycast = new RaycastResult { gameObject = to };
                    foreach (var h in Handlers<IPointerEnterHandler>(to).Value)
                    {
                        Call(() => h.OnPointerEnter(data));
                    }
                }
                Vector2 p = Vector2.Lerp(start, end, i / (float)steps);
                data.position = p;
                Input.mousePosition = p;
                if (i == steps)
                {
                    data.pointerCurrentRaycast = new RaycastResult { gameObject = to };
                }
                foreach (var h in drag.Value)
                {
                    Call(() => h.OnDrag(data));
                }
            }

            data.pointerCurrentRaycast = new RaycastResult { gameObject = to };
            foreach (var h in Handlers<IPointerUpHandler>(data.pointerPress ?? from).Value)
            {
                Call(() => h.OnPointerUp(data));
            }
            foreach (var h in Handlers<IEndDragHandler>(from).Value)
            {
                Call(() => h.OnEndDrag(data));
            }
            if (to != null)
            {
                foreach (var h in Handlers<IPointerExitHandler>(to).Value)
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

        private static bool Blocked(GameObject target)
        {
            for (var t = target.transform; t != null; t = t.parent)
            {
                foreach (var c in t.gameObject.m_components)
                {
                    if (c is CanvasGroup g && !g.m_destroyed && g.enabled && (!g.blocksRaycasts || !g.interactable))
                    {
                        return true;
                    }
                }
            }
            return false;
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
