using UnityEngine;
using System.Collections;

/// <summary>
/// アーカイブ（メモ）表示の基本クラス
/// </summary>
public class ArchiveBasicScript : MonoBehaviour {

	protected float alpha;
	protected int pageNo;
	protected float textX;
	protected float textXBase;
	protected bool newPage;
	protected ArrayList archiveMemo = new ArrayList();
	protected int sNoGroupRenNo;
	protected static Texture2D grArchiveBack;

	//メモのページ送り 終わったらtrue
	protected bool ArchiveUpdate(){
		return true;
	}

	//背景とページの描画
	protected void ArchiveView(Texture2D back, FadeControlScript fadeControlScript){
	}
}
