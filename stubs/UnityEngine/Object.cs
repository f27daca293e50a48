// Stand-in for the Unity engine (no engine is to be had here): the base of every engine object.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool pDestroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null and converts to false, as in the engine.
		static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.pDestroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsDead(a) || IsDead(b)) return IsDead(a) && IsDead(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsDead(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsDead(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			if (IsDead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			return EngineHost.Clone(original);
		}

		public static void Destroy(Object obj, float t = 0f) { EngineHost.ScheduleDestroy(obj, t); }

		public static void DestroyObject(Object obj, float t = 0f) { EngineHost.ScheduleDestroy(obj, t); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
