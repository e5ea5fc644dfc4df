// Stand-in for the HOTween tween library, which no registry serves. There are no frames here, so a
// sequence that plays sets each tweened field to its end value at once.
using System.Collections.Generic;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		EaseInCubic
	}

	public class TweenParms
	{
		internal readonly Dictionary<string, object> props = new Dictionary<string, object>();

		public TweenParms Prop(string propName, object endValue)
		{
			props[propName] = endValue;
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			return this;
		}
	}

	public class Tweener
	{
		internal object target;
		internal TweenParms parms;
	}

	public static class HOTween
	{
		public static Tweener To(object target, float duration, TweenParms parms)
		{
			return new Tweener { target = target, parms = parms };
		}
	}

	public class Sequence
	{
		private readonly List<Tweener> _tweeners = new List<Tweener>();

		public void Insert(float time, Tweener tweener)
		{
			_tweeners.Add(tweener);
		}

		public void Play()
		{
			foreach (Tweener tweener in _tweeners)
				foreach (KeyValuePair<string, object> prop in tweener.parms.props)
					tweener.target.GetType().GetField(prop.Key).SetValue(tweener.target, prop.Value);
		}
	}
}
