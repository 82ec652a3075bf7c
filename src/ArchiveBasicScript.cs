/*
 * Keeps the reading state of a paged memo for subclasses. ArchiveUpdate, called each frame, turns
 * a page on a fresh Fire1 press and fades the new page in. ArchiveView, called while drawing,
 * paints the background and the current page with that alpha and offset. Both compare pageNo with
 * archiveMemo.Count, which the subclass fills before reading starts, and passing the last page
 * removes the first entry of GameDataScript.archiveDayList.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// アーカイブ（メモ）表示の基本クラス
/// archiveMemoのページ（ArchiveShinarioScript.ArchiveMemoGetの一件が一ページ）を決定キーでめくる
/// </summary>
public class ArchiveBasicScript : MonoBehaviour {

	protected float alpha;			// ページ文字の透明度
	protected int pageNo;			// 表示中のページ番号
	protected float textX;			// ページ文字のずらし幅（めくり演出）
	protected float textXBase = 40;	// めくり演出の開始時のずらし幅
	protected bool newPage;			// ページをめくり中
	protected ArrayList archiveMemo = new ArrayList();	// 表示中のメモ（ページのリスト）
	protected int sNoGroupRenNo;	// 表示中のメモ番号
	protected static Texture2D grArchiveBack;

	//メモのページ送り 終わったらtrue
	protected bool ArchiveUpdate(){
		// 最後のページまで読んだらその日のメモを一つ消して終了
		if( pageNo >= archiveMemo.Count ){
			GameDataScript.archiveDayList.RemoveAt( 0 );
			return true;
		} // if
		if( newPage ){
			// 新しいページを右からすべり込ませて浮かび上がらせる
			alpha += Time.deltaTime * 2;
			if( alpha >= 1 ){
				alpha = 1;
				newPage = false;
			} // if
			// Alpha rises by 2 per second, so at alpha 0.5 textX is 40 × 0.5 = 20 and the text
			// sits at x 360, reaching 340 when alpha hits 1 after half a second.
			textX = textXBase * ( 1 - alpha );
		} else if( !GameSystemScript.oldButton1 && Input.GetButton ("Fire1") ){
			// 決定キーでページをめくる
			AudioSource.PlayClipAtPoint( GameSystemScript.sePage, transform.position, SystemScript.volumeSE );
			pageNo++;
			alpha = 0;
			textX = textXBase;
			newPage = true;
		} // if
		GameSystemScript.oldButton1 = Input.GetButton ("Fire1");
		return false;
	} // ArchiveUpdate

	//背景とページの描画
	protected void ArchiveView(Texture2D back, FadeControlScript fadeControlScript){
		GUI.color = Color.white;
		GUI.DrawTexture( new Rect( 0, 0, 1280, 720 ), back ); // 背景描写
		if( pageNo >= archiveMemo.Count ) return;

		string page = (string)archiveMemo[ pageNo ];
		// ちょっと黒く表示
		GUI.color = new Color( 0, 0, 0, alpha );
		GUI.Label( new Rect( 341 + textX, 221, 900, 400 ), page );
		// 白い文字を表示
		GUI.color = new Color( 1, 1, 1, alpha );
		GUI.Label( new Rect( 340 + textX, 220, 900, 400 ), page );

		// ページ番号
		GUI.color = Color.white;
		GUI.Label( new Rect( 1100, 640, 200, 100 ), ( pageNo + 1 ) + "/" + archiveMemo.Count );
	} // ArchiveView
} // ArchiveBasicScript
