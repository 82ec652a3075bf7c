// Stand-ins for the outside pieces the scripts name: the image effects Bloom and AntialiasingAsPostEffect
// (Behaviours switched on and off; nothing is drawn), the minimap system KGFMapSystem (its photo switch),
// and the namespaces SimpleJSON and KGFUtils.Settings, which the scripts only name in using lines.
using UnityEngine;

public class Bloom : MonoBehaviour { }

public class AntialiasingAsPostEffect : MonoBehaviour { }

public class KGFMapSystem : MonoBehaviour {
	public class KGFPhoto {
		public bool itsTakePhoto = true;
	}
	public class KGFDataMinimap {
		public KGFPhoto itsPhoto = new KGFPhoto();
	}
	public KGFDataMinimap itsDataModuleMinimap = new KGFDataMinimap();
}

// a namespace exists only with a type in it
namespace SimpleJSON { public static class Placeholder { } }

namespace KGFUtils.Settings { public static class Placeholder { } }
