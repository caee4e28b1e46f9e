// Stand-in for the Unity engine: the UI components the game uses; drawing them is the host's `show`.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class RawImage : Component
	{
		public Color color;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame, dropping the running scene's objects.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}
