/*
 * Switches scenes by real time since launch. Between 2.6 and 4.6 seconds it loads the second
 * splash scene on each frame, and after 4.6 seconds it loads App.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {
	private float startTime;

	/// <summary>
	/// 스플래시 씬을 기준으로 초기 설정을 합니다.
	/// </summary>
	void Start()
	{
		startTime = Time.time;
	}

	void Update()
	{
		if(Time.realtimeSinceStartup > 2.6 && Time.realtimeSinceStartup < 4.6)
		{
			SceneManager.LoadScene("SplashLINE_QuasaLia");
		}
		else if(Time.realtimeSinceStartup > 4.6)
		{
			SceneManager.LoadScene("App");
		}
	
	}
}
