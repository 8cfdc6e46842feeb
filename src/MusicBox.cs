using UnityEngine;
using System.Collections.Generic;
///<summary>
/// Background Music Player for Unity3d / C#
///</summary>
public class MusicBox : MonoBehaviour {

#region variables
	AudioSource[] sources;
	[SerializeField]private string title;
	public float volume = 1;
	[SerializeField]private int fade_time = 1;
	[SerializeField]private int total_time;
	[SerializeField]private int time;
	[SerializeField]private bool show_tracks = true;
	[SerializeField]private bool is_playing;
	[SerializeField]private List<AudioClip> tracks = new List<AudioClip>(){new AudioClip()};
	System.Collections.ArrayList random = new System.Collections.ArrayList();
	bool is_fading = false;
	bool is_empty = true;
	int rand_result = -1;
	int rand_size = 1;
	int index = -1;
	
	///<summary>
	/// Mode defines what mode player plays in that moment.
	///</summary>
	public PlayMode Mode;
	///<summary>
	/// Shuffle:	Mode with random sequence, dont repeats tracks.
	/// Normal:		Mode with sequential playing. From first track to last, and then from begin.
	/// Loop:		Mode that plays one track in loop.
	///</summary>
	public enum PlayMode{
		Shuffle,
		Normal,
		Loop}
	///<summary>
	/// Autorun:	Automaticly(at start) starts playing first playlist.
	///</summary>
	public bool Autorun = true;
	///<summary>
	/// OnTrackStart will instantiate when track starts.
	///</summary>
	public System.Action OnTrackStart;
	///<summary>
	/// OnTrackToggle will instantiate when Toggle is called.
	///</summary>
	public System.Action OnTrackToggle;
	
	void Awake(){
		sources = new AudioSource[2]{gameObject.AddComponent<AudioSource>(), gameObject.AddComponent<AudioSource>()};
		sources[0].hideFlags = sources[1].hideFlags = HideFlags.HideInInspector;
	}
	void Start(){
		if(Autorun){NextTrack();}
	}
#endregion
	
#region Update
	void Update(){
		
		if(!is_empty){
			is_playing = sources[0].isPlaying;
			if(is_playing){
				try{
					time = sources[0].timeSamples / sources[0].clip.frequency;
				}catch{
					time = 0;
				}
			}
			
			if(time >= total_time - fade_time){
				if(Mode == PlayMode.Loop){
					Track = index;
				}else{
					NextTrack();
				}
			}
		}
	}
#endregion
	
#region PlayerControls
	///<summary>
	/// NextTrack method plays the next track.
	///</summary>
	public void NextTrack(){
		switch(Mode){
		case PlayMode.Shuffle: Track = RandDeck;break;
		default:
			index++;
			if(index >= tracks.Count){index = 0;}
			Track = index;
			break;
		}
	}
	///<summary>
	/// Toggle method will toggle between run and stop states of play.
	///</summary>
	///<returns>
	///	True if now is playing!
	///</returns>
	public bool Toggle(){
		if(is_playing){
			sources[0].Pause();
			if(is_fading){sources[1].Pause();}
		}else{
			sources[0].Play();
			if(is_fading){sources[1].Play();}
		}
		is_playing = !is_playing;
		if(OnTrackToggle != null){OnTrackToggle();}
		return is_playing;
	}
#endregion
#region Properties
	///<summary>
	/// Current track index on playlist.
	///</summary>
	public int Track{
		get{return index;}
		set{
			try{
				sources[1].clip = tracks[value];
			}catch{
				return;
			}
			StartCoroutine(waitForFadeEnd(value));
		}
	}
	///<summary>
	/// List of tracks for playlist.
	///</summary>
	public List<AudioClip> Tracklist{
		get{return tracks;}
		set{
			if(value != null && value.Count > 0){
				index = -1;
				tracks = value;
			}
		}
	}
	///<summary>
	/// Volume sets or gets player volume from 0f to 1f.
	///</summary>
	public float Volume{
		get{return volume;}
		set{
			volume = value;
			if(!is_fading){
				try{
					sources[1].volume = sources[0].volume = volume;
				}catch{}
			}
		}
	}
	///<summary>
	/// Crossfade sets or gets player crossfade rate in seconds.
	///</summary>
	public int Crossfade{
		get{return fade_time;}
		set{
			if(value < 0){value = 0;}else
			if(value > 10){value = 10;}
			fade_time = value;
		}
	}
	///<summary>
	/// isPlaying returns true if player is now playing track.
	///</summary>
	public bool isPlaying{
		get{return is_playing;}
	}
	///<summary>
	/// Title returns title of track, which is now playing.
	///</summary>
	public string Title{get{return title;}}
	///<summary>
	/// TrackTime returns actual time in seconds of track, which is now playing.
	///</summary>
	public int TrackTime{get{return time;}}
	///<summary>
	/// TrackTotal returns full time in seconds of track, which is playing.
	///</summary>
	public int TrackTotal{get{return total_time;}}
#endregion

#region internal_functions
	
	System.Collections.IEnumerator waitForFadeEnd(int track){
		while(is_fading){
			yield return 0;
		}
		index = track;
		StartCoroutine(fadeTracks());
	}
	
	System.Collections.IEnumerator fadeTracks(){
		is_fading = true;
		AudioSource source = sources[0];
		sources[0] = sources[1];
		sources[1] = source;
		int fade_steps = 20;
		float wait_time = fade_time / (float)fade_steps;
		float volume_step = (float)(volume / (fade_steps * 1.0));
		sources[0].volume = 0f;
		runTrack();
		for(int i=0;i < fade_steps;i++){
			yield return new WaitForSeconds(wait_time);
			sources[0].volume += volume_step;
			sources[1].volume -= volume_step;
		}
		sources[1].Stop();
		is_fading = false;
		Volume = volume;
	}
	void runTrack(){
		time = 0;
		try{
			sources[0].clip = tracks[index];
			total_time = (int)sources[0].clip.length;
			title = sources[0].clip.name;
		}catch{
			is_empty = true;
			total_time = 0;
			title = string.Empty;
			return;
		}
		is_empty = false;
		sources[0].Play();
		if(OnTrackStart != null){OnTrackStart();}
	}
	int RandDeck{
		get{
			int result = 0;
			int list_len = tracks.Count;
			if(list_len != rand_size){RandDeck = list_len;}
			
			if(rand_size > 1){
				if(random.Count < 1){RandDeck = rand_size;}
				int index;
				do{
					index = Random.Range(0, random.Count);
					result = (int)random[index];
				}while(rand_result == result);
				random.RemoveAt(index);
			}
			rand_result = result;
			return result;
		}
		set
		{
			random.Clear();
			rand_size = value;
			for(int i=0;i < rand_size;i++){
				random.Add(i);
			}
		}
	}
#endregion
}
