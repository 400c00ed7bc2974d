// Stand-in for the iTween asset (not served by any registry): ColorTo and FadeTo, as real tweens of the
// object's material colour (or its alpha) over game time, run by a component that the call adds.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Color from, to;
	float time, elapsed;
	bool alphaOnly;

	public static void ColorTo(GameObject target, Color color, float time) { Launch(target, color, false, time); }

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		Color color = target.renderer.material.color;
		color.a = alpha;
		Launch(target, color, true, time);
	}

	static void Launch(GameObject target, Color color, bool alphaOnly, float time)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			running.enabled = false;
			Destroy(running);
		}
		if (time <= 0)
		{
			target.renderer.material.color = color;
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.renderer.material.color;
		tween.to = color;
		tween.time = time;
		tween.alphaOnly = alphaOnly;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Color now = Color.Lerp(from, to, elapsed / time);
		if (alphaOnly)
		{
			now = renderer.material.color;
			now.a = from.a + (to.a - from.a) * Mathf.Clamp01(elapsed / time);
		}
		renderer.material.color = now;
		if (elapsed >= time) Destroy(this);
	}
}
