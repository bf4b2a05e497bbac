// Stand-in for the Unity engine (not Unity itself): the transform hierarchy, only what the
// scripts call. See ../shared/STANDIN.md and README.md.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Vector3 position
		{
			// The world position here leaves out every parent's localScale, unlike Unity, whose
			// position also scales the local offset by each parent's scale.
			get => parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * localPos;
			set => localPos = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}
		public Quaternion rotation
		{
			get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
			set => localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public void Translate(Vector3 translation) => Translate(translation, Space.Self);
		public void Translate(Vector3 translation, Space relativeTo) =>
			position += relativeTo == Space.Self ? rotation * translation : translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
		public void Rotate(Vector3 eulers) => localRot = Quaternion.Normalize(localRot * Quaternion.Euler(eulers));
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position) forward = worldPosition - position;
		}

		// A copy made by Instantiate is placed by SetLocal and its parent's copy, not field by field.
		internal override void CopyFieldsFrom(Component original, Dictionary<Object, Object> map) { }

		internal void SetLocal(Transform source, Transform newParent)
		{
			localPos = source.localPos;
			localRot = source.localRot;
			localScale = source.localScale;
			parentTransform = newParent;
			newParent?.children.Add(this);
		}
	}
}
