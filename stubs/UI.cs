// Stand-in for the engine's UI and scene-management modules: plain values that the scripts set and
// the example and the tests read.
namespace UnityEngine.UI {
	public class Button : Component {
		public bool interactable = true;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Text : Component {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>
	/// PLayUi names this namespace only; scenes are loaded through Application.LoadLevel.
	/// </summary>
	public static class SceneManager {
	}
}
