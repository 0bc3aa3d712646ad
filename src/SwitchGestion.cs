using UnityEngine;

public class SwitchGestion : MonoBehaviour {
void Awake(){
		// Persists across loads, so a copy arrives with each scene; OnLevelWasLoaded removes the
		// extra.
		DontDestroyOnLoad(gameObject);
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			ChangeLevel(Application.loadedLevel -1);
		}
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			ChangeLevel(Application.loadedLevel+1);
		}
		}

	void ChangeLevel(int numLvl){
		print(numLvl);
		// Sounds kept alive with DontDestroyOnLoad must be removed by hand before loading.
		GameObject[] sons = GameObject.FindGameObjectsWithTag("Sound");
		for(int i = 0;i<sons.Length;i++){
			Destroy(sons[i]);
		}

		// Wraps around six scenes, 0 to 5: left from 0 goes to 5, right from 5 goes to 0.
		if(numLvl<0){
			numLvl = 5;
		}

		if(numLvl>5)
		{
			numLvl = 0;
		}

		Application.LoadLevel(numLvl);
	}

	void OnLevelWasLoaded(){
		GameObject[] switchs = GameObject.FindGameObjectsWithTag("switch");

		// Keeps only one object tagged switch after a load.
		if(switchs.Length >1 ){
			print ("Destroy");
			Destroy(switchs[0]);
		}
	}
}
