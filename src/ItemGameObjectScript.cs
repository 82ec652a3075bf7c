/*
 * Holds one prefab reference for each decorative item and maps an ITEMKIND to the matching prefab.
 * Callers pass a kind and get back either that object or null. Adding a kind means adding both a
 * field and a switch case together.
 */
using UnityEngine;

public class ItemGameObjectScript : MonoBehaviour {

	/// <summary>
	/// Each public field is serialized by Unity and filled in the Inspector; a field left empty
	/// makes the lookup return null for its kind.
	/// </summary>
	public GameObject hyoushiki;
	public GameObject tanuki;
	public GameObject tori;
	public GameObject tourou;
	public GameObject denpatou;
	public GameObject itodenwa;
	public GameObject jizou;
	public GameObject pinknodenwa;
	public GameObject yatai;
	public GameObject suikabar;
	public GameObject hyoukai;
	public GameObject kamakura;
	public GameObject kakigori;
	public GameObject yukidaruma;
	public GameObject sakuyastar;
	public GameObject rukoto;
	public GameObject waraningyou;
	public GameObject oharaibou;
	public GameObject omikuji;
	public GameObject saisenbako;
	public GameObject oke;
	public GameObject seigyobou;
	public GameObject senmenki;
	public GameObject sutendogurasu;
	public GameObject hoshigumahai;
	public GameObject hondana;
	public GameObject mahounohon;
	public GameObject onbashira;
	public GameObject tetunowa;
	public GameObject oharaibousanae;
	public GameObject houtou;
	public GameObject shimenawa;
	public GameObject miraclefruit;
	public GameObject tensan;
	public GameObject roukanken;
	public GameObject hakurouken;
	public GameObject vaiorin;
	public GameObject hanrei;
	public GameObject trumpet;
	public GameObject keyboard;
	/// <summary>
	/// A pure lookup with no side effects. Each of the 40 fields is reached by exactly one case,
	/// and every case returns its field directly, so no kind falls through to another.
	/// </summary>
	public GameObject GetItemGameObject(GameSystemScript.ITEMKIND itemKind) {
		switch(itemKind){
			case GameSystemScript.ITEMKIND.TORI:
				return tori;
			case GameSystemScript.ITEMKIND.TOUROU:
				return tourou;
			case GameSystemScript.ITEMKIND.HYOUSHIKI:
				return hyoushiki;
			case GameSystemScript.ITEMKIND.TANUKI:
				return tanuki;
			case GameSystemScript.ITEMKIND.DENPATOU:
				return denpatou;
			case GameSystemScript.ITEMKIND.ITODENWA:
				return itodenwa;
			case GameSystemScript.ITEMKIND.JIZOU:
				return jizou;
			case GameSystemScript.ITEMKIND.YATAI:
				return yatai;
			case GameSystemScript.ITEMKIND.PINKNODENWA:
				return pinknodenwa;
			// HYOUKAI_SUWAKO is the one kind whose enum name differs from its field, which is
			// hyoukai.
			case GameSystemScript.ITEMKIND.HYOUKAI_SUWAKO:
				return hyoukai;
			case GameSystemScript.ITEMKIND.KAKIGORI:
				return kakigori;
			case GameSystemScript.ITEMKIND.KAMAKURA:
				return kamakura;
			case GameSystemScript.ITEMKIND.SUIKABAR:
				return suikabar;
			case GameSystemScript.ITEMKIND.YUKIDARUMA:
				return yukidaruma;
			case GameSystemScript.ITEMKIND.SAKUYASTAR:
				return sakuyastar;
			case GameSystemScript.ITEMKIND.OHARAIBOU:
				return oharaibou;
			case GameSystemScript.ITEMKIND.OMIKUJI:
				return omikuji;
			case GameSystemScript.ITEMKIND.SAISENBAKO:
				return saisenbako;
			case GameSystemScript.ITEMKIND.RUKOTO:
				return rukoto;
			case GameSystemScript.ITEMKIND.WARANINGYOU:
				return waraningyou;
			case GameSystemScript.ITEMKIND.OKE:
				return oke;
			case GameSystemScript.ITEMKIND.SEIGYOBOU:
				return seigyobou;
			case GameSystemScript.ITEMKIND.HOSHIGUMAHAI:
				return hoshigumahai;
			case GameSystemScript.ITEMKIND.HONDANA:
				return hondana;
			case GameSystemScript.ITEMKIND.SENMENKI:
				return senmenki;
			case GameSystemScript.ITEMKIND.SUTENDOGURASU:
				return sutendogurasu;
			case GameSystemScript.ITEMKIND.MAHOUNOHON:
				return mahounohon;
			case GameSystemScript.ITEMKIND.ONBASHIRA:
				return onbashira;
			case GameSystemScript.ITEMKIND.TETUNOWA:
				return tetunowa;
			case GameSystemScript.ITEMKIND.OHARAIBOUSANAE:
				return oharaibousanae;
			case GameSystemScript.ITEMKIND.HOUTOU:
				return houtou;
			case GameSystemScript.ITEMKIND.SHIMENAWA:
				return shimenawa;
			case GameSystemScript.ITEMKIND.MIRACLEFRUIT:
				return miraclefruit;
			case GameSystemScript.ITEMKIND.TENSAN:
				return tensan;
			case GameSystemScript.ITEMKIND.ROUKANKEN:
				return roukanken;
			case GameSystemScript.ITEMKIND.HAKUROUKEN:
				return hakurouken;
			case GameSystemScript.ITEMKIND.VAIORIN:
				return vaiorin;
			case GameSystemScript.ITEMKIND.HANREI:
				return hanrei;
			case GameSystemScript.ITEMKIND.KEYBOARD:
				return keyboard;
			case GameSystemScript.ITEMKIND.TRUMPET:
				return trumpet;
		}
		// Any other kind, such as the SHANGHAIPLUS or ENEMY kinds used in HouseArea, ends here
		// with null, so callers must check the result before instantiating it.
		return null;
	}
}
