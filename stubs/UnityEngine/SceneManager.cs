// Stand-in of UnityEngine.SceneManagement: a load takes place at the end of the frame (see Host).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.pendingScene = sceneName;
		}
	}
}
