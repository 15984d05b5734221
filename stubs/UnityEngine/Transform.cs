// Stand-in for Unity's Transform and RectTransform: a 2D hierarchy with z rotation, scale and local coordinates.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            Vector3 worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
                rotation = worldRotation;
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
            }
            if (gameObject.activeInHierarchy)
                Engine.Wake(gameObject);
        }

        static float Div(float a, float b)
        {
            return b == 0 ? a : a / b;
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 ps = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(localScale.x * ps.x, localScale.y * ps.y, localScale.z * ps.z);
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 local)
        {
            Vector3 scaled = Vector3.Scale(local, lossyScale);
            // Only the z angle turns the point, so x and y rotation have no effect here, unlike
            // Unity's full 3D rotation.
            Vector3 turned = Quaternion.RotateZ(scaled, rotation.eulerAngles.z);
            return position + turned;
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 turned = Quaternion.RotateZ(world - position, -rotation.eulerAngles.z);
            Vector3 s = lossyScale;
            return new Vector3(Div(turned.x, s.x), Div(turned.y, s.y), Div(turned.z, s.z));
        }

        public Quaternion rotation
        {
            // World rotation adds the parent's Euler angles to the local ones, which matches Unity
            // only for turns about z.
            get { return parentTransform == null ? localRotation : Quaternion.Euler(parentTransform.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = parentTransform == null ? value : Quaternion.Euler(value.eulerAngles - parentTransform.rotation.eulerAngles); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public void Rotate(Vector3 euler)
        {
            localEulerAngles = localEulerAngles + euler;
        }

        public void Rotate(float x, float y, float z)
        {
            Rotate(new Vector3(x, y, z));
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Only sizeDelta is modelled, with no anchors, pivot or rect, so code here treats a rect
        /// as centred on its position.
        /// </summary>
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
