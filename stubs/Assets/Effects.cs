// Stand-ins for the image-effect and renderer-effect assets that the scripts switch on and off
// (not served by any registry): plain behaviours, with the fields that the scripts set.
using UnityEngine;

public class CrumpleC : MonoBehaviour { }

public class AnaglyphizerC : MonoBehaviour { }

public class SSAOEffect : MonoBehaviour { }

public class GlowEffect : MonoBehaviour { }

public class LightningEmitter : MonoBehaviour
{
	public float lightningBoltJitter;
	public float lightningFrequency;
	public float lightningWidth;
}
