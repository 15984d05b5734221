// Stand-in for Unity's UnityEngine.UI: canvas, graphics, buttons, sliders, input fields, a vertical scroll view and the graphic raycaster.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Outline : Behaviour
    {
        public Color effectColor = new Color(0, 0, 0, 0.5f);
        public Vector2 effectDistance = new Vector2(1, -1);
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        public float minValue;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();
        float current;

        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current)
                    return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Behaviour
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public class SubmitEvent : UnityEvent<string>
        {
        }

        public string text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
    }

    /// <summary>A vertical scroll view: its content (pivot at the top) follows a drag that began inside this rect, kept between the content's top and bottom.</summary>
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        bool dragging;
        float lastY;

        void Update()
        {
            Vector2 size = ((RectTransform)transform).sizeDelta;
            if (Input.GetMouseButtonDown(0))
                dragging = GraphicRaycaster.Contains(transform.root, (RectTransform)transform, Input.mousePosition);
            else if (dragging)
            {
                float top = size.y / 2;
                float y = content.localPosition.y + Input.mousePosition.y - lastY;
                // The content moves by the pointer's raw change in screen pixels and stops hard at
                // both ends, with none of the inertia or elastic overshoot that Unity's ScrollRect
                // applies by default.
                content.localPosition = new Vector3(content.localPosition.x, Mathf.Clamp(y, top, top + System.Math.Max(0, content.sizeDelta.y - size.y)), 0);
            }
            if (Input.GetMouseButtonUp(0))
                dragging = false;
            lastY = Input.mousePosition.y;
        }
    }

    public class GraphicRaycaster : Behaviour
    {
        /// <summary>The UI objects under the pointer, topmost first, from their RectTransforms.</summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            List<GameObject> hits = new List<GameObject>();
            Collect(transform, eventData.position, hits);
            hits.Reverse();
            foreach (GameObject hit in hits)
                resultAppendList.Add(new RaycastResult { gameObject = hit });
        }

        void Collect(Transform node, Vector2 point, List<GameObject> hits)
        {
            if (!node.gameObject.activeInHierarchy)
                return;
            Graphic graphic = node.GetComponent<Graphic>();
            RectTransform rect = node as RectTransform;
            if (graphic != null && graphic.enabled && graphic.raycastTarget && rect != null && node != transform && Contains(transform, rect, point))
                hits.Add(node.gameObject);
            foreach (Transform child in node.children)
                Collect(child, point, hits);
        }

        /// <summary>Whether a screen point falls inside the rect, placed and scaled within the canvas that fills the screen.</summary>
        internal static bool Contains(Transform canvas, RectTransform rect, Vector2 point)
        {
            // The hit box is an axis-aligned rectangle centred on the rect's position, and it
            // ignores the rotation, pivot and anchors that Unity's raycaster takes into account.
            Vector3 local = canvas.InverseTransformPoint(rect.position);
            Vector3 scale = rect.lossyScale;
            Vector3 own = canvas.lossyScale;
            float halfWidth = Mathf.Abs(rect.sizeDelta.x * scale.x / own.x) / 2;
            float halfHeight = Mathf.Abs(rect.sizeDelta.y * scale.y / own.y) / 2;
            float x = local.x + Screen.width / 2f;
            float y = local.y + Screen.height / 2f;
            return Mathf.Abs(point.x - x) <= halfWidth && Mathf.Abs(point.y - y) <= halfHeight && halfWidth > 0 && halfHeight > 0;
        }
    }
}
