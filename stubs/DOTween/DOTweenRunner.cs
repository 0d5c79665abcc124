// Stand-in for DOTween's tween manager: a hidden DontDestroyOnLoad object whose Update advances every live tween.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Created on the first tween and again if it was destroyed (a new runner starts empty). A tween
	/// starts on the runner's next Update, so settings chained after its creation apply from the start.
	/// </summary>
	internal class DOTweenRunner : MonoBehaviour
	{
		static DOTweenRunner instance;

		List<Tween> tweens = new List<Tween>();

		internal static void Add(Tween tween)
		{
			if (!instance)
			{
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<DOTweenRunner>();
			}
			instance.tweens.Add(tween);
		}

		void Update()
		{
			// tweens added by an OnComplete wait for the next frame
			Tween[] snapshot = tweens.ToArray();
			float dt = Time.deltaTime;
			for (int i = 0; i < snapshot.Length; i++)
			{
				if (snapshot[i].Step(dt))
					tweens.Remove(snapshot[i]);
			}
		}
	}
}
