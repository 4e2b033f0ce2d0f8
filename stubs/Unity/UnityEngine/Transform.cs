// Stand-in for UnityEngine.Transform (not Unity): the hierarchy, with local and world position, rotation and scale through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (m_parent == value)
					return;
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				SetParentKeepLocal(value);
				position = pos;
				rotation = rot;
				Vector3 ps = m_parent == null ? Vector3.one : m_parent.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}

		static float Div(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		internal void SetParentKeepLocal(Transform value)
		{
			List<Behaviour> wereEnabled = EngineDriver.ActiveBehaviours(gameObject);
			if (m_parent != null)
				m_parent.m_children.Remove(this);
			m_parent = value;
			if (value != null)
				value.m_children.Add(this);
			EngineDriver.ActivationChanged(gameObject, wereEnabled);
		}

		public Transform root
		{
			get { return m_parent == null ? this : m_parent.root; }
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public int GetChildCount()
		{
			return m_children.Count;
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public IEnumerator GetEnumerator()
		{
			// Enumerates a copy of the children, so reparenting during the loop skips none, unlike
			// Unity, which walks the live child list.
			return m_children.ToArray().GetEnumerator();
		}

		public void DetachChildren()
		{
			foreach (Transform child in m_children.ToArray())
				child.parent = null;
		}

		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.m_children)
				{
					if (child.name == part && !child.m_destroyed)
					{
						next = child;
						break;
					}
				}
				if (next == null)
					return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			// Multiplies scales per axis and ignores rotation, where Unity derives lossyScale from
			// the world matrix, so the results differ for a rotated child under non-uniform scale.
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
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

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return m_parent == null ? p : m_parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = m_parent == null ? point : m_parent.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z), Space.Self);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles, Space.Self);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}

		public void Rotate(Vector3 axis, float angle)
		{
			Rotate(axis, angle, Space.Self);
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}
	}

	public enum Space
	{
		/// <summary>
		/// Unity's Space also has World; this stub defines only Self.
		/// </summary>
		Self,
	}
}
