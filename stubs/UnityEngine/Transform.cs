// Stand-in for the Unity engine (no engine is to be had here): the transform hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public sealed class Transform : Component, IEnumerable
	{
		internal Transform pParent;
		internal readonly List<Transform> pChildren = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 lossyScale
		{
			// The parents' scales are multiplied axis by axis here, ignoring rotation; Unity's
			// lossyScale also takes the parents' rotations into account.
			get { return pParent == null ? localScale : Mul(pParent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return pParent == null ? localPosition : pParent.TransformPoint(localPosition); }
			set { localPosition = pParent == null ? value : pParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return pParent == null ? localRotation : pParent.rotation * localRotation; }
			set { localRotation = pParent == null ? value : Quaternion.Inverse(pParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return pParent; }
			set
			{
				Vector3 lPos = position;
				Quaternion lRot = rotation;
				Vector3 lScale = lossyScale;
				if (pParent != null) pParent.pChildren.Remove(this);
				pParent = value;
				if (value != null) value.pChildren.Add(this);
				position = lPos;
				rotation = lRot;
				localScale = value == null ? lScale : Div(lScale, value.lossyScale);
				if (gameObject.activeInHierarchy) EngineHost.AwakeHierarchy(gameObject);
			}
		}

		public Vector3 TransformPoint(Vector3 aPoint)
		{
			return position + rotation * Mul(lossyScale, aPoint);
		}

		public Vector3 InverseTransformPoint(Vector3 aPoint)
		{
			return Div(Quaternion.Inverse(rotation) * (aPoint - position), lossyScale);
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Translate(new Vector3(x, y, z), relativeTo);
		}

		public IEnumerator GetEnumerator() { return new List<Transform>(pChildren).GetEnumerator(); }

		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		static float SafeDiv(float a, float b) { return b == 0 ? 0 : a / b; }

		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(SafeDiv(a.x, b.x), SafeDiv(a.y, b.y), SafeDiv(a.z, b.z)); }
	}
}
