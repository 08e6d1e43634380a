// Stand-in for the Unity engine (Transform, RectTransform): a parent/child tree with local and
// world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Hmm, no — see below
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		private Vector3 localPos = Vector3.zero;
		private Quaternion localRot = Quaternion.identity;
		private Vector3 scale = Vector3.one;

		internal void CopyFrom(Transform other)
		{
			this.localPos = other.localPos;
			this.localRot = other.localRot;
			this.scale = other.scale;
			this.parentTransform = other.parentTransform;
			this.children.AddRange(other.children);
			foreach (Transform c in this.children) c.parentTransform = this;
			if (this.parentTransform != null) this.parentTransform.children[this.parentTransform.children.IndexOf(other)] = this;
		}

		public Vector3 localPosition { get { return this.localPos; } set { this.localPos = value; } }
		public Quaternion localRotation { get { return this.localRot; } set { this.localRot = value; } }
		public Vector3 localScale { get { return this.scale; } set { this.scale = value; } }
		public Vector3 lossyScale
		{
			get { return this.parentTransform == null ? this.scale : Vector3.Scale(this.parentTransform.lossyScale, this.scale); }
		}
		public Vector3 position
		{
			get { return this.parentTransform == null ? this.localPos : this.parentTransform.TransformPoint(this.localPos); }
			set { this.localPos = this.parentTransform == null ? value : this.parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return this.parentTransform == null ? this.localRot : this.parentTransform.rotation * this.localRot; }
			set { this.localRot = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return this.rotation.eulerAngles; } set { this.rotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return this.rotation * Vector3.up; } set { this.rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public Vector3 TransformPoint(Vector3 p) { return this.position + this.rotation * Vector3.Scale(this.lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = this.lossyScale;
			Vector3 v = Quaternion.Inverse(this.rotation) * (p - this.position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public void Rotate(Vector3 eulers) { this.localRot = this.localRot * Quaternion.Euler(eulers); }

		public Transform parent { get { return this.parentTransform; } set { this.SetParent(value, true); } }
		public void SetParent(Transform p) { this.SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = this.position;
			Quaternion rot = this.rotation;
			bool wasActive = this.gameObject.activeInHierarchy;
			if (this.parentTransform != null) this.parentTransform.children.Remove(this);
			this.parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				this.position = pos;
				this.rotation = rot;
			}
			if (wasActive != this.gameObject.activeInHierarchy) Engine.ActiveChanged(this.gameObject, !wasActive);
		}
		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public int childCount { get { return this.children.Count; } }
		public Transform GetChild(int index)
		{
			if (index < 0 || index >= this.children.Count) throw new UnityException("Transform child out of bounds");
			return this.children[index];
		}

		/// <summary>Finds a child by name, or by a path "a/b" of children, inactive ones included.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return new List<Transform>(this.children).GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
	}
}
