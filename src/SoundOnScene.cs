/*
 * Plays the first listed audio source whose object name matches the given name; an unknown name
 * plays nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundOnScene : MonoBehaviour {
	public List<AudioSource> sounds = new List<AudioSource>();
	//-----------------------------------------
	// Play Sound
	//-----------------------------------------
	public void Play( string _soundname ){
		foreach(AudioSource sound in sounds){
			if(_soundname == sound.name){
				sound.Play();
				return;
			}
		}
	}
}
