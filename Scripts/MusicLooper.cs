using System;
using System.Text;
using UnityEngine;

[System.Serializable]
public class MusicLooper : MonoBehaviour{	
	public MusicLooper() {
	}
	
	public virtual void Awake() {
		//only 1 music
		if (GameObject.FindGameObjectsWithTag("Music").Length > 1) {
			Destroy(this.gameObject);
		}
		//Music to carry on
		if (Application.loadedLevelName!="Race") {
			DontDestroyOnLoad(this.gameObject);
		}
	}
	
	public virtual void Update() {
		//volume OFF
		if (PlayerPrefs.GetString("Music")=="Off") {
			this.GetComponent<AudioSource>().volume=0.0f;
		}
		//volume ON
		if (PlayerPrefs.GetString("Music")=="On") {
			this.GetComponent<AudioSource>().volume=0.6f;
		}
		//Destroy on the loaded level
		if (Application.loadedLevelName=="Race") {
			Destroy(this.gameObject);
		}
	}
	
	public virtual void Main() {
	}
	
}
