/*
 * Makes sure the shared sound effects and screen textures sit in GameSystemScript's static slots.
 * Once per run, it then either loads the settings file or fills every setting with a default and
 * saves. Each frame it watches the V and H keys. Either key flips a camera axis setting, plays a
 * sound and saves straight away.
 */
using UnityEngine;
using SimpleJSON;
using System.IO;
using System.Security.Cryptography;
using KGFUtils.Settings;


public class GameBaseScript : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// Each asset loads only while its slot is empty, so instances in later scenes reuse what
		// an earlier one loaded.
		if(GameSystemScript.seKettei == null){
			string path = "Se/beep-21";
			GameSystemScript.seKettei = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}

		if(GameSystemScript.seCancel == null){
			string path = "Se/button-39";
			GameSystemScript.seCancel = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}

		if(GameSystemScript.seCurMove == null){
			string path = "Se/button-30";
			GameSystemScript.seCurMove = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}

		if(GameSystemScript.seDoorOpen2D == null){
			string path = "Se/85815__mwlandi__door-open-1_2D";
			GameSystemScript.seDoorOpen2D = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}

		if(GameSystemScript.seP_Mark == null){
			string path = "Se/39017__wildweasel__dsgetpow";
			GameSystemScript.seP_Mark = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}

		if(GameSystemScript.grBlackScreen == null){
			string path = "Graphics/blackScreen";
			GameSystemScript.grBlackScreen = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}

		if(GameSystemScript.grBlack == null){
			string path = "Graphics/black";
			GameSystemScript.grBlack = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}

		if(GameSystemScript.seHanten == null){
			string path = "Se/39017__wildweasel__dsgetpow_2D";
			GameSystemScript.seHanten = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}

		if (GameSystemScript.seTenSe == null){
			string path = "SE/karikari4";
			GameSystemScript.seTenSe = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}

		// systemFileRead makes the read-or-create step happen once per run, whichever instance
		// wakes first.
		if(!GameSystemScript.systemFileRead){
			string processDataDirectory = GameSystemScript.GetDataDirectory();

			// When there is no systemData file in the data directory, every setting gets its
			// default and the result is saved immediately.
			if(File.Exists(processDataDirectory + "\\systemData")){
				GameSystemScript.SystemLoadData();
			}else{
				SystemScript.verticalInvert = 1;
				SystemScript.horizontalInvert = 1;
				SystemScript.volumeBGM = GameSystemScript.volumeBGMDefault;
				SystemScript.volumeSE = GameSystemScript.volumeSEDefault;

				SystemScript.selectDataHold = 0;
				SystemScript.tutorial = true;
				SystemScript.minimap = 0;

				SystemScript.bloom = true;
				SystemScript.antialiasing = true;
				SystemScript.fpsFlg = false;
				SystemScript.voiceFlg = true;

				SystemScript.clearFlg1 = false;
				SystemScript.clearFlg2 = false;
				SystemScript.clearFlg3 = false;
				SystemScript.clearFlg = false;

				GameSystemScript.SystemSaveData();
			}
			GameSystemScript.systemFileRead = true;
		}
	}


	void Start () {

	}

	void Update () {

		// GetKeyDown is true only on the frame the key goes down, so holding V flips the axis
		// once.
		if(Input.GetKeyDown("v")){
			AudioSource.PlayClipAtPoint(GameSystemScript.seHanten, transform.position, SystemScript.volumeSE);
			// Multiplying by -1 toggles between 1 and -1, starting from the default of 1. Saving
			// right away keeps the choice if the game closes.
			SystemScript.verticalInvert *= -1;
			GameSystemScript.SystemSaveData();
		}

		if(Input.GetKeyDown("h")){
			AudioSource.PlayClipAtPoint(GameSystemScript.seHanten, transform.position, SystemScript.volumeSE);
			SystemScript.horizontalInvert *= -1;
			GameSystemScript.SystemSaveData();
		}

	}
}
