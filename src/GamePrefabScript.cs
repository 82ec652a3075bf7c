/*
 * Copies inspector-assigned GUI skins, doll prefabs, effect objects and marker objects into static
 * slots on GameSystemScript, and loads doll voice clips from Resources, so other scripts can reach
 * them without a scene reference. Awake fills only slots that are still null, so the first
 * instance to run sets the shared values and later instances leave them alone. The static
 * reference to the component itself is the exception and is overwritten by every Awake.
 * GetDollPrefab and GetShanghaiPrefab2 read this instance's own fields rather than the static
 * copies.
 */
using UnityEngine;

public class GamePrefabScript : MonoBehaviour {

	/// <summary>
	/// Set in the Unity inspector; a field left unset stays null, and its static slot stays null
	/// unless another instance supplies it.
	/// </summary>
	public GUISkin guiSkin;
	public GUISkin guiSkin16;
	public GameObject dollShanghaiPrefab;
	public GameObject dollShanghaiLancePrefab;
	public GameObject dollShanghaiShieldPrefab;
	public GameObject dollHouraiPrefab;
	public GameObject dollLondonPrefab;
	public GameObject dollOedoPrefab;
	public GameObject dollGolyatPrefab;
	/// <summary>
	/// Unlike the other fields, these three are never copied to GameSystemScript here, so code can
	/// reach them only through an instance of this component.
	/// </summary>
	public GameObject enemyKedamaSmallPrefab;
	public GameObject enemyMonster2Prefab;
	public GameObject itemSaisenbako;
	public GameObject P_Mark;
	public GameObject B_Mark;
	public GameObject Ten_Mark;
	public GameObject dollEffect;
	public GameObject enemyEffect;
	public GameObject dollBullet;
	public GameObject dollLaser;
	public GameObject dollIce;
	public GameObject dollFire;
	public GameObject dollPoison;
	public GameObject enemyDamageEffect;
	public GameObject oedoBombEffect;
	public GameObject golyatAttackEffect;
	public GameObject shanghaiDisappearEffect;
	public GameObject houraiDisappearEffect;
	public GameObject londonDisappearEffect;
	public GameObject oedoDisappearEffect;
	public GameObject golyatDisappearEffect;
	public GameObject archiveMemo;
	public GameObject marisa;
	public GameObject starsUpEffect;
	public GameObject enemyDestroyEffect;
	public GameObject itemGetEffect;
	public GameObject itemStarEffect;
	public GameObject itemMark;
	public GameObject guardEffect;

	/// <summary>
	/// Each block copies one field only when the shared slot is null, so a later scene holding this
	/// object does not replace assets that are already set.
	/// </summary>
	void Awake() {
		// Unity's overloaded == also reports destroyed objects as null, so a slot pointing at a
		// destroyed object is refilled here.
		if(GameSystemScript.guiSkin == null) {
			GameSystemScript.guiSkin = guiSkin;
		}
		if(GameSystemScript.guiSkin16 == null) {
			GameSystemScript.guiSkin16 = guiSkin16;
		}
		if(GameSystemScript.shanghai == null) {
			GameSystemScript.shanghai = dollShanghaiPrefab;
		}
		if(GameSystemScript.shanghaiLance == null) {
			GameSystemScript.shanghaiLance = dollShanghaiLancePrefab;
		}
		if(GameSystemScript.shanghaiShield == null) {
			GameSystemScript.shanghaiShield = dollShanghaiShieldPrefab;
		}
		if(GameSystemScript.hourai == null) {
			GameSystemScript.hourai = dollHouraiPrefab;
		}
		if(GameSystemScript.london == null) {
			GameSystemScript.london = dollLondonPrefab;
		}
		if(GameSystemScript.oedo == null) {
			GameSystemScript.oedo = dollOedoPrefab;
		}
		if(GameSystemScript.golyat == null) {
			GameSystemScript.golyat = dollGolyatPrefab;
		}
		if(GameSystemScript.p_Mark == null) {
			GameSystemScript.p_Mark = P_Mark;
		}
		if(GameSystemScript.b_Mark == null) {
			GameSystemScript.b_Mark = B_Mark;
		}
		if(GameSystemScript.ten_Mark == null) {
			GameSystemScript.ten_Mark = Ten_Mark;
		}
		if(GameSystemScript.dollEffect == null) {
			GameSystemScript.dollEffect = dollEffect;
		}
		if(GameSystemScript.enemyEffect == null) {
			GameSystemScript.enemyEffect = enemyEffect;
		}
		if(GameSystemScript.dollBullet == null) {
			GameSystemScript.dollBullet = dollBullet;
		}
		if(GameSystemScript.dollLaser == null) {
			GameSystemScript.dollLaser = dollLaser;
		}
		if(GameSystemScript.dollIce == null) {
			GameSystemScript.dollIce = dollIce;
		}
		if(GameSystemScript.dollFire == null) {
			GameSystemScript.dollFire = dollFire;
		}
		if(GameSystemScript.dollPoison == null) {
			GameSystemScript.dollPoison = dollPoison;
		}
		if(GameSystemScript.enemyDamageEffect == null) {
			GameSystemScript.enemyDamageEffect = enemyDamageEffect;
		}
		if(GameSystemScript.oedoBombEffect == null) {
			GameSystemScript.oedoBombEffect = oedoBombEffect;
		}
		if(GameSystemScript.golyatAttackEffect == null) {
			GameSystemScript.golyatAttackEffect = golyatAttackEffect;
		}
		if(GameSystemScript.shanghaiDisappearEffect == null) {
			GameSystemScript.shanghaiDisappearEffect = shanghaiDisappearEffect;
		}
		if(GameSystemScript.houraiDisappearEffect == null) {
			GameSystemScript.houraiDisappearEffect = houraiDisappearEffect;
		}
		if(GameSystemScript.londonDisappearEffect == null) {
			GameSystemScript.londonDisappearEffect = londonDisappearEffect;
		}
		if(GameSystemScript.oedoDisappearEffect == null) {
			GameSystemScript.oedoDisappearEffect = oedoDisappearEffect;
		}
		if(GameSystemScript.golyatDisappearEffect == null) {
			GameSystemScript.golyatDisappearEffect = golyatDisappearEffect;
		}
		if(GameSystemScript.archiveMemo == null) {
			GameSystemScript.archiveMemo = archiveMemo;
		}
		if(GameSystemScript.starsUpEffect == null) {
			GameSystemScript.starsUpEffect = starsUpEffect;
		}
		if(GameSystemScript.enemyDestroyEffect == null) {
			GameSystemScript.enemyDestroyEffect = enemyDestroyEffect;
		}
		if(GameSystemScript.itemGetEffect == null) {
			GameSystemScript.itemGetEffect = itemGetEffect;
		}
		if(GameSystemScript.itemStarEffect == null) {
			GameSystemScript.itemStarEffect = itemStarEffect;
		}
		if(GameSystemScript.itemMark == null) {
			GameSystemScript.itemMark = itemMark;
		}
		if(GameSystemScript.marisa == null) {
			GameSystemScript.marisa = marisa;
		}
		if(GameSystemScript.guardEffect == null) {
			GameSystemScript.guardEffect = guardEffect;
		}
		// The voice arrays must already exist with room for these indices; a null or short array
		// throws and ends Awake before the self-reference at the bottom is assigned.
		if(GameSystemScript.voiceShanghai[0] == null) {
			string filePath = "Voice/shanghai1";
			// If nothing is found at this Resources path, or the asset is not an AudioClip, the as
			// cast leaves null, and the slot is tried again on the next Awake.
			GameSystemScript.voiceShanghai[0] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceShanghai[1] == null) {
			string filePath = "Voice/shanghai2";
			GameSystemScript.voiceShanghai[1] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceShanghai[2] == null) {
			string filePath = "Voice/shanghai3";
			GameSystemScript.voiceShanghai[2] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceHourai[0] == null) {
			string filePath = "Voice/hourai1";
			GameSystemScript.voiceHourai[0] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceHourai[1] == null) {
			string filePath = "Voice/hourai2";
			GameSystemScript.voiceHourai[1] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceHourai[2] == null) {
			string filePath = "Voice/hourai3";
			GameSystemScript.voiceHourai[2] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceLondon[0] == null) {
			string filePath = "Voice/london1";
			GameSystemScript.voiceLondon[0] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceLondon[1] == null) {
			string filePath = "Voice/london2";
			GameSystemScript.voiceLondon[1] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceLondon[2] == null) {
			string filePath = "Voice/london3";
			GameSystemScript.voiceLondon[2] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceOedo[0] == null) {
			string filePath = "Voice/oedo1";
			GameSystemScript.voiceOedo[0] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceOedo[1] == null) {
			string filePath = "Voice/oedo2";
			GameSystemScript.voiceOedo[1] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceOedo[2] == null) {
			string filePath = "Voice/oedo3";
			GameSystemScript.voiceOedo[2] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		// Only indices 0 and 1 are loaded for this doll, so any further slot in voiceGolyat is not
		// filled by this method.
		if(GameSystemScript.voiceGolyat[0] == null) {
			string filePath = "Voice/golyat1";
			GameSystemScript.voiceGolyat[0] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.voiceGolyat[1] == null) {
			string filePath = "Voice/golyat2";
			GameSystemScript.voiceGolyat[1] = Resources.Load(filePath, typeof(AudioClip)) as AudioClip;
		}

		// There is no null check here, so the most recently awakened instance becomes the shared
		// one; GetComponent returns the first GamePrefabScript on this object.
		GameSystemScript.gamePrefabScript = gameObject.GetComponent<GamePrefabScript>();
	}

	void Update() {
	}

	/// <summary>
	/// Only SHANGHAI, HOURAI and LONDON are mapped; any other kind falls to default and returns
	/// null, which callers must handle.
	/// </summary>
	public GameObject GetDollPrefab(GameSystemScript.DOLLKIND dollKind) {
		switch(dollKind) {
		case GameSystemScript.DOLLKIND.SHANGHAI:
			return dollShanghaiPrefab;
		case GameSystemScript.DOLLKIND.HOURAI:
			return dollHouraiPrefab;
		case GameSystemScript.DOLLKIND.LONDON:
			return dollLondonPrefab;
		default:
			return null;
		}
	}

	/// <summary>
	/// Reads this instance's field, not GameSystemScript.shanghaiLance, which may have been filled
	/// by another instance.
	/// </summary>
	public GameObject GetShanghaiPrefab2() {
		return dollShanghaiLancePrefab;
	}
}
