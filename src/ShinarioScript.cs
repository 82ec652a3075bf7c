/*
 * Plays the game's scripted story scenes and help text from a number. TutorialAdd and ShinarioAdd
 * share one pattern: check the number against a finished list in GameDataScript, set
 * GameSystemScript.isAliceControllableBk to true, run that number's fixed series of
 * ShinarioScript2 calls (portraits, dialogue lines, system messages, camera, sounds, waits), then
 * add the number to the list so a later call with it stops early. Tips use tutorialEndList and
 * story scenes use shinarioEndList, so the same number in each is tracked on its own. TutorialAdd
 * also does nothing while SystemScript.tutorial is false. ShinarioItemMesAdd shows one Alice line
 * and keeps no record.
 */
using UnityEngine;

/** シナリオを記入するスクリプト */
public class ShinarioScript : MonoBehaviour
{
	/// <summary>
	/// Sets slot 1 to the Alice_Smile_L portrait name and adds comment as a line for that slot. It
	/// checks no list, so calling it twice with the same text makes both calls twice. An empty
	/// string skips both calls. A null comment is not equal to "" in C#, so it still reaches
	/// Character and MessageAdd.
	/// </summary>
	public static void ShinarioItemMesAdd(string comment){
		if (comment!="") {	
			// Character comes before MessageAdd, the same order every dialogue block below uses
			// for a new speaker. Every slot-1 Character call in this file passes 200 and 0, and
			// every slot-2 call passes 720 and 0.
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1, comment);
		}
	}



	//チュートリアルの追加
	public static void TutorialAdd(int no)
	{
		// While the tutorial flag is off, the method returns before anything is recorded. The same
		// tip can therefore still appear on a later call once the flag is on.
		if (!SystemScript.tutorial) {
			return;
		}
		//TutorialEndListに追加されているなら終了
		if (GameDataScript.tutorialEndList.Contains (no)) {
			// The number is added only at the end of the method, so the first call for a number
			// runs its case and every later call with that number stops here. Example:
			// TutorialAdd(2) twice with the flag on shows the throwing tip once and returns here
			// the second time.
			return;
		}

		//再度チュートリアルが起動しないようにする
		GameSystemScript.isAliceControllableBk = true;

		// Numbers 1 to 22 each have a case. Any other number, such as 0 or 30, matches none and
		// makes no ShinarioScript2 call, but it still reaches the Add after the switch. It is
		// recorded as finished, and the flag set above stays set.
		switch (no)
		{
		case 1:
			// Tip 1 has one message. The finished list holds only the number, so editing this text
			// does not make the tip show again to a player who has already seen it.
			ShinarioScript2.SystemMessage ("まず倉庫（部屋の光っているシンボル）から人形を出してみましょう、出した人形は自動的に隊列に\n組み込まれますので家の外ではアリスについていきます");
			break;
		case 2:
			ShinarioScript2.SystemMessage ("近くにいる人形を持ち離すと投げます。\n敵にあてるかちかくに落とすと人形が攻撃します。\n当てた時のダメージは強力です。\nアイテムに当てると運ぼうとします。");
			break;
		case 3:
			// Cases 3 to 8 each show one line about one control. Each number is recorded on its
			// own, so showing one of these tips does not mark its neighbours as finished.
			ShinarioScript2.SystemMessage ("集合：攻撃状態やアリスの隊列から離れた（糸が白以外）人形を呼び隊列に組み込みます。");
			break;					
		case 4:
			ShinarioScript2.SystemMessage ("並び替え：複数の人形がいる場合に種類ごとに並び替えます");
			break;					
		case 5:
			ShinarioScript2.SystemMessage ("人形操作：隊列にいる人形を押している間移動ボタンで操作できます。敵に接触すると自動的に攻撃します。");
			break;		
		case 6:
			ShinarioScript2.SystemMessage ("視点変更：押し続けるとアリスの正面にカメラの方向を変更します。");
			break;
		case 7:
			ShinarioScript2.SystemMessage ("視点変更：カメラの視点（ズーム）を変更します。");
			break;
		case 8:
			ShinarioScript2.SystemMessage ("視点変更：カメラの視点（角度）を変更します。");
			break;		
		case 9:
			// Tip 9 issues seven SystemMessage calls back to back, in source order. All of them
			// are recorded under the single number 9, so none can be shown apart from the rest.
			// Moving a line changes the order in which ShinarioScript2 receives them.
			ShinarioScript2.SystemMessage ("まずは人形を増やしましょう、ケーキを運ぶと人形が増えます。\n運ぶにはZor0Buttonで人形をアイテムにぶつけます。\n（押すと人形を持ち離すと投げます）");
			ShinarioScript2.SystemMessage ("家にはいるときは人形が隊列にはいっていないとその人形は\n失われてしまいます。");
			ShinarioScript2.SystemMessage ("家ではアリス、人形達の体力は最大値まで回復します。\n上海人形は、体力が少なくなると直接攻撃しかできなくなります。");
			ShinarioScript2.SystemMessage ("時間が経つと日が暮れます。\n日が暮れると探索終了になりますのでそのタイミングで\n人形を隊列に入れていないとその人形は失われます。");
			ShinarioScript2.SystemMessage ("セーブは、霧の湖などのステージのフロアごとにオートセーブされます。\n後は一日の終了後にセーブできます。");
			ShinarioScript2.SystemMessage ("霧の湖などのステージに挑む場合は、なかなか戻ることができませんので\n十分に準備を整えてから挑戦しましょう");
			ShinarioScript2.SystemMessage ("ESCorButton7メニューで操作ボタンを確認できます。\n出発前に操作を確認しておきましょう");
			break;						
		case 10:
			// Tips 10 and 11 are separate numbers with one message each, so either can appear
			// without the other.
			ShinarioScript2.SystemMessage ("運搬するには、アイテムごとに必要になる人形の数が違います。\n必要数に達すると運びはじめます。");
			break;						
		case 11:
			ShinarioScript2.SystemMessage ("ケーキを家まで運ぶと人形が増えます。\nケーキの大きさと色ごとに増える人形が違います。");
			break;						
		case 12:
			// One SystemMessage whose text holds several line breaks. It is still a single call,
			// unlike the runs of calls in cases 9 and 13.
			ShinarioScript2.SystemMessage ("ページが変化したアイテムです。\nページが変化したアイテムは、形は全て違います。\n家に運ぶ事で回収します。\nあるアイテムの魔力によりゲーム上で様々な効果が現れたりします。");
			break;						
		case 13:
			// Tips 9 and 13 are the only ones with more than one message. These three are recorded
			// together under 13, so the third is never shown without the first two.
			ShinarioScript2.SystemMessage ("フロアごとにオートセーブされます。\nステージの最後にはボスがいますがボスにたどり着くには\n途中にあるアイテム（ページ）を全て集める必要があります。\n各フロアの全アイテム、取得アイテムは画面に表示されています。");
			ShinarioScript2.SystemMessage ("ボスもアイテム（ページ）を持っているのでボスを倒したら\nフロアを探してみましょう");
			ShinarioScript2.SystemMessage ("魔法障壁によって守られている壁は人形で壊すことができますが\n中には今の状態では壊せない壁もあります。");
			break;						
		case 14:
			ShinarioScript2.SystemMessage ("人形が複数隊列にいる場合は、人形を持ちながら(Zor0Buttonを押しながら)\nXor1Buttonを押すことで持っている人形の種類を変更できます。");
			break;						
		case 15:
			// Tips 15 to 18 each describe one pickup and are recorded separately, so the order
			// they appear in depends only on the order of the TutorialAdd calls.
			ShinarioScript2.SystemMessage ("敵を倒すと点、Bが出現します。\nそのまま取れますが、集合(Xor1Button)で取ることもできます。");
			break;						
		case 16:
			ShinarioScript2.SystemMessage ("点を１００個集めるとゴリアテが増えます。\nゴリアテは消費型ですが広範囲にダメージを与えます");
			break;						
		case 17:
			ShinarioScript2.SystemMessage ("Bを取ると大江戸人形が増えます。\n大江戸人形は消費型ですが何かにぶつかると爆破して近くにダメージを与えます。");
			break;						
		case 18:
			ShinarioScript2.SystemMessage ("Pを取ると上海人形が最大２段階までがパワーアップ\n（第一段階 ヤリ：攻撃力アップ  第二段階 盾：防御力アップ）");
			break;						
		case 19:
			ShinarioScript2.SystemMessage ("大江戸人形の所持数最大値が増えます。");
			break;						
		case 20:
			ShinarioScript2.SystemMessage ("ゴリアテの所持数最大値が増えます。");
			break;						
		case 21:
			ShinarioScript2.SystemMessage ("幻想郷の住人たちが残したメモです。\n集めたメモは、アリス邸もしくは一日の終了時に読むことができます。");
			break;				
		case 22:
			// There is no default branch. After the last case, control leaves the switch and the
			// number is added to tutorialEndList.
			ShinarioScript2.SystemMessage ("レコードです。\nタイトル画面のサウンドに曲が増えます。");
			break;
		}
		//EndListに追加
		GameDataScript.tutorialEndList.Add(no);
	}

	//シナリオの追加（シーン開始時に実行するスクリプト）
	//この下にシナリオの番号ごとに処理を登録する
	//シナリオのリストはGameData内にある
	public static void ShinarioAdd(int shinarioNo){
		//リストにあるなら終了
		if (GameDataScript.shinarioEndList.Contains (shinarioNo)) {
			// Unlike TutorialAdd, there is no SystemScript.tutorial check here. A scene runs
			// whenever its number is not yet in shinarioEndList, whatever that flag holds.
			return;
		}
		//再度シナリオが起動しないようにする
		GameSystemScript.isAliceControllableBk = true;

		// Cases run from 1 to 47 with 8 missing. The number 8, zero, negatives and anything above
		// 47 match nothing, yet they still reach the Add after the switch and are recorded with no
		// call made. Within a case, calls go out strictly in source order, so moving a line
		// changes the sequence ShinarioScript2 receives.
		switch (shinarioNo)
		{

		case 1:
			// Move2 appears only in this case, as its first call, ahead of SystemOn(11). After the
			// place-name message and SystemOn(12), the block alternates Look and Move calls before
			// the first portrait is set.
			ShinarioScript2.Move2 (1,0.850131f,-2.5f);
			ShinarioScript2.SystemOn (11);
			ShinarioScript2.SystemMessage ("～幻想郷　魔法の森～　アリス・マーガトロイドの家");
			// SystemOn(11) and SystemOn(12) bracket the place-name SystemMessage. Keeping that
			// message between them keeps the three calls in the same sequence.
			ShinarioScript2.SystemOn (12);
			ShinarioScript2.Look (0, 0, 1, 0.5f);
			ShinarioScript2.Move (0.0f, 0, 2.5f, 2.0f);
			ShinarioScript2.Look (-1, 0, 0, 0.5f);
			ShinarioScript2.Move (-1.0f, 0, 0, 1.0f);	
			ShinarioScript2.Look (0, 0, -1, 0.5f);
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"朝ね･･････。今日の天気はどうかしら？");
			// The door sound is issued before MarisaCreate, and MarisaCreate before her portrait.
			// Case 24 uses the same order and the same four MarisaCreate numbers; case 39 uses the
			// same numbers but sets her portrait and plays the sound before MarisaCreate.
			ShinarioScript2.Se(GameSystemScript.seDoorOpen2D);
			ShinarioScript2.MarisaCreate (1.467915f,-0.00696373f,0.05620691f,-90.0f);
			ShinarioScript2.Character (2, "Marisa_Smile",720,0);
			ShinarioScript2.MessageAdd (2,"おい！　大変だぜ！");
			// Look(1, 0, 0, 0.5f) is issued after Marisa appears in cases 1, 24 and 39. Here it
			// comes between her first line and Alice's reply.
			ShinarioScript2.Look (1, 0, 0, 0.5f);
			ShinarioScript2.MessageAdd (1,"あら、どうしたの、魔理沙？　\nドアから入ってくるなんて珍しい。");
			ShinarioScript2.MessageAdd (2,"魔法の森がおかしなことになってるんだ！　\nこれは異変だぜ！");
			ShinarioScript2.MessageAdd (1,"異変？　この森で？");
			ShinarioScript2.MessageAdd (2,"まず、森から出られないぜ。");
			ShinarioScript2.MessageAdd (1,"！？　大変じゃない！");
			ShinarioScript2.MessageAdd (2,"他にも色々おかしくなってるぜ。");
			ShinarioScript2.MessageAdd (1,"色々って何よ？");
			ShinarioScript2.MessageAdd (2,"近くに霧の湖と博麗神社が引っ越して来たみたいだ。");
			ShinarioScript2.MessageAdd (1,"なるほど。確かに色々おかしいわね。");
			ShinarioScript2.MessageAdd (2,"それとだ、来る途中に、こんなものを見つけた。");
			ShinarioScript2.MessageAdd (1,"これは･･････魔導書？");
			ShinarioScript2.MessageAdd (2,"その通り。でも、ページが抜けてて読めないんだ。");
			ShinarioScript2.MessageAdd (1,"強い魔力を感じる･･････。わけありの品みたいね。");
			ShinarioScript2.MessageAdd (2,"この異変に関係ありそうなんだが、このままじゃ読めなくてな。");
			ShinarioScript2.MessageAdd (1,"ふーん、察するに、これのページ集めの協力を頼みに\n来たの？");
			ShinarioScript2.Character (2, "Marisa_Happy",720,0);
			ShinarioScript2.MessageAdd (2,"察しがいいな。森の住人として協力し合おうぜ。");
			ShinarioScript2.MessageAdd (1,"･･････ま、いいでしょう。困るのは確かだし。");
			ShinarioScript2.Character (2, "Marisa_Smile",720,0);
			ShinarioScript2.MessageAdd (2,"よしっ。じゃあ、手分けして抜け落ちたページを探そうぜ！");
			ShinarioScript2.MessageAdd (1,"わかったわ。何か手がかりとかあるかしら？");
			ShinarioScript2.MessageAdd (2,"ああ、ページはそれ自体が魔力を持っているから、\n別の形になっているみたいだぜ。");
			ShinarioScript2.MessageAdd (1,"へえ、よく知ってるわね。");
			ShinarioScript2.MessageAdd (2,"来る途中にいくつか回収したのさ。");
			ShinarioScript2.MessageAdd (1,"わかった。じゃあ、それらしいものを探してみましょう。");
			ShinarioScript2.MessageAdd (2,"よし、ページを集めたらこの家に戻ってくるということで。\nじゃあな！");
			// The exit is CharacterDel(2), then MarisaDelete, then the door sound, the same three
			// steps that close cases 24 and 39. Only slot-1 lines follow.
			ShinarioScript2.CharacterDel (2);
			ShinarioScript2.MarisaDelete ();
			ShinarioScript2.Se(GameSystemScript.seDoorOpen2D);
			ShinarioScript2.MessageAdd (1,"あ、ちょっと魔理沙！");
			ShinarioScript2.Character (1,"Alice_Angry_L",200,0);
			ShinarioScript2.MessageAdd (1,"･･････もう、魔導書をここに置いていかないでよ。");
			ShinarioScript2.Character (1,"Alice_Happy_L",200,0);
			ShinarioScript2.MessageAdd (1,"さてと、まずは倉庫から人形を出してあげないとね。");
			break;

		case 2:
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"霧の湖･･････。こんな近所に引っ越してくるとはね。");
			ShinarioScript2.MessageAdd (1,"妖精が住んでいるし、妖怪の屋敷もあるし、近くにあると\n結構迷惑かも･･････。");				
			break;

		case 3:
			// Every SubCameraOnBoss in this file has a SubCameraOff later in the same case, so no
			// case ends with the sub camera left on. Cases 3 and 4 both pass "BossCirno" but with
			// different offsets and last arguments.
			ShinarioScript2.SubCameraOnBoss ("BossCirno", new Vector3 (0, 1, 3), 1f);
			ShinarioScript2.Character (2, "Chirno_Smile",720,0);
			ShinarioScript2.MessageAdd (2,"来たな！　人間！");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"人間？　誰が？");
			ShinarioScript2.MessageAdd (2,"違った！　来たな！　妖怪！！");
			ShinarioScript2.MessageAdd (1,"私は魔法使いよ。そこらの妖怪と一括りしないでくれる？");
			ShinarioScript2.MessageAdd (2,"わけわかんないこというな！！");
			ShinarioScript2.MessageAdd (1,"あら、怒った。");
			ShinarioScript2.MessageAdd (2,"今日の私は機嫌がいいんだ！　\nだから安心してぶちのめされな！");
			ShinarioScript2.MessageAdd (1,"なにが安心なんだか。");
			ShinarioScript2.SystemOn (2);//勝敗分岐を無しに、勝負を始める
			ShinarioScript2.MessageAdd (2,"さっき手に入れた力であたいが安心してるのさ！！");
			ShinarioScript2.MessageAdd (1,"どちらかという慢心に見えるけど？");
			ShinarioScript2.MessageAdd (2,"どっちでもいいじゃない！");
			ShinarioScript2.MessageAdd (1,"（どうやらページの一部を手に入れてパワーアップしたから\n調子に乗っているようね。というか･････）");
			ShinarioScript2.MessageAdd (1,"貴方、今の自分の姿に疑問はないの？");
			ShinarioScript2.MessageAdd (2,"何わけのわからないこと言ってるんだ？　\n寒くておかしくなっちゃったか？");
			ShinarioScript2.MessageAdd (1,"失礼な。おかしいのは貴方よ。");
			ShinarioScript2.MessageAdd (2,"ふん！　お前の言うことは滅茶苦茶だな！");
			ShinarioScript2.Character (1,"Alice_Angry_L",200,0);
			ShinarioScript2.MessageAdd (1,"あーもう、なんか疲れてきた。");
			ShinarioScript2.MessageAdd (2,"めんどくさい！　自慢の人形を氷漬けにしてやる！");
			ShinarioScript2.MessageAdd (1,"いいでしょう、実力の違いを思い知らせてあげるわ！");
			ShinarioScript2.MessageAdd (2,"今の私は真冬以上の絶好調、負ける訳がない！");				
			// SubCameraOff is issued before SystemOn(1). The same off-then-SystemOn order closes
			// the other pre-battle cases 9, 25, 26, 31 and 34.
			ShinarioScript2.SubCameraOff ();
			ShinarioScript2.SystemOn (1);//勝敗分岐あり
			break;

		case 4:
			// This post-battle scene pairs with case 3. It issues SystemOn(3) and WaitTime(2.0f)
			// before any portrait, and SystemOn(4) only after SubCameraOff.
			ShinarioScript2.SubCameraOnBoss ("BossCirno", new Vector3 (0, 2, 2f), -2.0f);
			ShinarioScript2.SystemOn (3);
			// WaitTime follows the camera call in cases 4, 10 and 27, placing a pause between the
			// sub-camera switch and the first portrait of each post-battle scene.
			ShinarioScript2.WaitTime (2.0f);
			ShinarioScript2.Character (2, "Chirno_Cry",720,0);
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"まあ、強くなっていても所詮は妖精ってことね。");
			ShinarioScript2.MessageAdd (1,"さて、魔導書のページを回収するとしましょう。");				
			ShinarioScript2.SubCameraOff ();
			ShinarioScript2.SystemOn (4);
			break;

		case 5:
			// Application.loadedLevelName is the name of the Unity scene currently loaded. In the
			// scene named "Room" this case makes no call, yet 5 is still added to shinarioEndList,
			// so the message is not shown later in another scene either.
			if (Application.loadedLevelName != "Room") {
				ShinarioScript2.SystemMessage ("蓬莱人形を作れるようになった。次の日から蓬莱人形用のアイテムが出現するぞ！上海人形より戦闘は弱いがスキルが増え様々な事ができるようになるぞ！");
				ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
				ShinarioScript2.MessageAdd (1,"魔法の効果みたいね、助かるわ");
			}
			break;

		case 6:
			// Cases 6, 12, 13, 14, 19 and 44 to 47 each issue one SystemMessage and nothing else:
			// no portrait, camera or sound.
			ShinarioScript2.SystemMessage ("蓬莱人形が氷に強くなった！");			
			break;

		case 7:
			// Cases 7, 15, 18 and 20 issue near-identical text under separate numbers. Each is
			// recorded on its own, so each can appear once.
			ShinarioScript2.SystemMessage ("蓬莱人形がまだ作れませんけどね");			
			break;

		// There is no branch for 8, so the handled numbers jump from 7 to 9. Case 9 is the
		// pre-battle scene for "BossSuika", and case 10 is its post-battle scene.
		case 9:
			ShinarioScript2.SubCameraOnBoss ("BossSuika", new Vector3 (0, 5, 15), 1f);
			ShinarioScript2.Character (2, "Suika",720,0);
			ShinarioScript2.MessageAdd (2,"お～、人形を使う魔法使いじゃないか。どうかしたか？");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"伊吹萃香･･････。霊夢はいないの？");
			ShinarioScript2.MessageAdd (2,"霊夢なら何やら深刻そうな顔してどっか行ったよ。");
			ShinarioScript2.MessageAdd (1,"そう･･････一足遅かったようね。");
			ShinarioScript2.MessageAdd (2,"なんだ、お前も異変絡みか。\nあんなの放っておけばいいのに。");
			ShinarioScript2.MessageAdd (1,"異変の現場に住んでいる身としては深刻な問題なのよ。");
			ShinarioScript2.MessageAdd (2,"はっはっは、そうかそうか。そうすると、さっき境内で拾ったこれなんか役立つんじゃないか？");
			ShinarioScript2.Character (1,"Alice_Happy_L",200,0);
			ShinarioScript2.MessageAdd (1,"それ！　それがあれば異変が解決出来るの！　私に頂戴！");
			ShinarioScript2.MessageAdd (2,"うーん、あげてもいいんだけどなー");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"何か問題でもあるの？");
			ShinarioScript2.MessageAdd (2,"はいどうぞって差し上げても味気ないと思ってな。");
			ShinarioScript2.MessageAdd (1,"味気なくない。むしろかなり助かるんですけど。");
			ShinarioScript2.MessageAdd (2,"まあまあ、せっかくだから私の暇つぶしに\n付き合っていきなよ。");
			ShinarioScript2.Character (1,"Alice_Sad_L",200,0);
			ShinarioScript2.MessageAdd (1,"･･････結局こうなるのね。");
			// Both portraits are removed before SubCameraOff and SystemOn(5), unlike case 3, which
			// leaves them set. Case 34 uses the same exit.
			ShinarioScript2.CharacterDel (2);
			ShinarioScript2.CharacterDel (1);
			ShinarioScript2.SubCameraOff ();
			ShinarioScript2.SystemOn (5);
			break;

		case 10:
			// This post-battle scene ends with SubCameraOff and makes no SystemOn call, unlike
			// case 4.
			ShinarioScript2.SubCameraOnBoss ("BossSuika", new Vector3 (0, 2, 3), 2f);
			ShinarioScript2.WaitTime (3.0f);
			ShinarioScript2.Character (1,"Alice_Sad_L",200,0);
			ShinarioScript2.Character (2, "Suika",720,0);
			ShinarioScript2.MessageAdd (1,"はぁ･･････はぁ･･････か、勝ったわ！");
			ShinarioScript2.MessageAdd (2,"いやぁ、負けた負けた。楽しかったなー。");
			ShinarioScript2.MessageAdd (1,"余裕ね･･････。鬼の相手は疲れるわ･･････。");
			ShinarioScript2.SubCameraOff ();
			break;

		case 11:
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"博麗神社･･････。霊夢がいればいいのだけど。");
			ShinarioScript2.MessageAdd (1,"あの子は勘だけはアテに出来るからねぇ。");
			ShinarioScript2.MessageAdd (1,"そういえば魔理沙はどこに行ったのかしら？");
			break;

		case 12:
			ShinarioScript2.SystemMessage ("移動速度が上がった");			
			break;

		case 13:
			ShinarioScript2.SystemMessage ("上海人形がパワーアップできるアイテムが敵から出現するようになった！２段階までパワーアップできるぞ！");	
			break;

		case 14:
			ShinarioScript2.SystemMessage ("蓬莱人形の結界に対する攻撃力が上昇！");	
			break;

		case 15:
			ShinarioScript2.SystemMessage ("蓬莱人形がまだ作れませんけどね");	
			break;

		case 16:
			// The same "Room" guard as case 5 applies. Outside that scene one message is issued;
			// inside it nothing is, and 16 is recorded all the same.
			if (Application.loadedLevelName != "Room") {
				ShinarioScript2.SystemMessage ("倫敦人形が作れるようになった！次の日から倫敦人形用のアイテムが出現するぞ！アイテムを二分の一で運べたり、敵に体当たりが強い、体力も高いぞ！");	
			}
			break;

		case 17:
			// Guarded like case 16. In the "Room" scene the message is skipped and 17 is still
			// recorded.
			if (Application.loadedLevelName != "Room") {
				ShinarioScript2.SystemMessage ("魔法障壁青が蓬莱人形によって破壊可能となった！");	
			}
			break;

		case 18:
			// Guarded like cases 16 and 17. Without the guard, the same text would go out as it
			// does in case 20.
			if (Application.loadedLevelName != "Room") {
				ShinarioScript2.SystemMessage ("蓬莱人形がまだ作れませんけどね！");	
			}
			break;

		case 19:
			ShinarioScript2.SystemMessage ("蓬莱人形が炎に強くなった！");			
			break;

		case 20:
			ShinarioScript2.SystemMessage ("蓬莱人形がまだ作れませんけどね");	
			break;

		case 21:
			// One Alice line, then two SystemMessage calls. Like every case, 21 is recorded
			// afterwards, so this block runs once per shinarioEndList.
			ShinarioScript2.Character (1,"Alice_Happy_L",200,0);
			ShinarioScript2.MessageAdd (1,"けっこう集めたわね、今日はこれくらいにしましょう");	
			ShinarioScript2.SystemMessage ("体験版はここで終了です。\n製品版では博麗神社にも最初からいけるようになっています。\n尚このデータは製品版に引き継げます。");	
			ShinarioScript2.SystemMessage ("製品版をよろしくお願いします。");	
			break;

		case 22:
			// A slot-1 monologue with no camera, sound or SystemOn call.
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"魔理沙の話によると、近くに博麗神社と霧の湖があるそうね。");
			ShinarioScript2.MessageAdd (1,"明らかに怪しいその2ヶ所から調べてみましょうか。");
			ShinarioScript2.MessageAdd (1,"しかし、あの魔導書、魔理沙はどこで拾ったのかしら？");
			break;

		case 23:
			// Slot 2 is set to Chirno_Cry before slot 1, reusing the portrait name from case 4.
			// Lines then alternate between slots 2 and 1.
			ShinarioScript2.Character (2, "Chirno_Cry",720,0);
			ShinarioScript2.MessageAdd (2,"こらあっ。何するんだ！");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"魔導書のページを家に持ち帰るのよ。");
			ShinarioScript2.MessageAdd (2,"あたいも一緒じゃないか！！");
			ShinarioScript2.MessageAdd (1,"ところで、結局これは何なのかしら？");
			ShinarioScript2.MessageAdd (2,"スイカバー。");
			ShinarioScript2.MessageAdd (1,"･･････外の世界の食べ物かしら？　まあ、いっか。");
			ShinarioScript2.MessageAdd (2,"よくない、あたいんだぞ！");
			ShinarioScript2.MessageAdd (1,"じゃあ、せっかくだから貴方も魔導書の一部になってみたら？");
			ShinarioScript2.MessageAdd (2,"い、いやだあああ！");
			break;

		case 24:
			// Opens with Move(-2.0f, 0, 0, 1.0f), like case 39, then runs the same door-sound,
			// MarisaCreate and portrait entrance as case 1.
			ShinarioScript2.Move (-2.0f, 0, 0, 1.0f);
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"ふぅ･･････とりあえず魔導書のページらしい物は\n集めて来たけれど･･････。");
			ShinarioScript2.Se(GameSystemScript.seDoorOpen2D);
			ShinarioScript2.MarisaCreate (1.467915f,-0.00696373f,0.05620691f,-90.0f);
			ShinarioScript2.Character (2, "Marisa_Smile",720,0);
			ShinarioScript2.MessageAdd (2,"よお、ただいまー。");
			ShinarioScript2.Look (1, 0, 0, 0.5f);
			ShinarioScript2.MessageAdd (1,"おかえりなさい。って、我が家に帰るみたいに\n堂々としないでよ。");
			ShinarioScript2.MessageAdd (2,"いいじゃないか。拠点なんだし。");
			ShinarioScript2.MessageAdd (1,"勝手に拠点にして･･････。そういえば、貴方は何してたのよ。");
			ShinarioScript2.MessageAdd (2,"私もそこらをうろついてページを拾ってきたぜ。");
			ShinarioScript2.MessageAdd (1,"ちゃんと仕事してたのね･･････。");
			ShinarioScript2.MessageAdd (2,"当然だ。どんな魔導書になるか早く知りたいからな。");
			ShinarioScript2.MessageAdd (1,"そんなことだろうと思ったわ･･････。");
			ShinarioScript2.MessageAdd (2,"いいじゃないか。さあ、ページを魔導書に戻してやろうぜ。");
			ShinarioScript2.MessageAdd (1,"爆発とかしないでしょうね。");
			ShinarioScript2.MessageAdd (2,"大丈夫大丈夫。ここに来る前に試したから。");
			// The magic-book sound comes just before WhiteOut here and in cases 33, 36 and 39.
			// Keeping the two adjacent keeps them next to each other in the sequence.
			ShinarioScript2.Se(GameSystemScript.seMagicBook);
			ShinarioScript2.WhiteOut ();
			ShinarioScript2.MessageAdd (2,"ほら、大丈夫だったろ？");
			ShinarioScript2.MessageAdd (1,"そのようね。これで何か変わったのかしら？");
			ShinarioScript2.MessageAdd (2,"･･･魔導書はまだ読めそうに無いな。");
			ShinarioScript2.MessageAdd (1,"でも、外の魔力の流れが変わった気がするわ。");
			ShinarioScript2.MessageAdd (2,"よし、じゃあ、外に出てみようぜ！");				
			ShinarioScript2.CharacterDel (2);
			// The same CharacterDel, MarisaDelete and door-sound exit as case 1, followed by three
			// Alice lines.
			ShinarioScript2.MarisaDelete ();
			ShinarioScript2.Se(GameSystemScript.seDoorOpen2D);
			ShinarioScript2.MessageAdd (1,"あ、魔理沙！　もう、また先に行ってしまったわ。\n協力するなら効率良くいきたいのに。");
			ShinarioScript2.MessageAdd (1,"なんにせよ、この魔導書が異変に関わっているのは\n間違いなさそうね。");
			ShinarioScript2.MessageAdd (1,"さて、私も外に行ってみようかしら。");				
			break;

		case 25:
			// Every SubCameraOnBoss from case 25 on passes the offset (0, 1, 4) and 0f. The
			// earlier boss cases 3, 4, 9 and 10 each use their own values.
			ShinarioScript2.SubCameraOnBoss("BossSatori", new Vector3(0,1,4),0f);
			ShinarioScript2.Character(2,"Satori",720, 0);
			ShinarioScript2.MessageAdd(2,"こんにちは。直接会うのは初めてね。");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd (1,"･･････っ！　出たわね、古明地さとり。");
			ShinarioScript2.MessageAdd(2,"大分焦っているみたいね。私が怖いの？");
			ShinarioScript2.MessageAdd(1,"････････････。");
			ShinarioScript2.MessageAdd(2,"早く魔導書のページを見つけて帰りたい、か。\nそれってこれのことかしら？");
			ShinarioScript2.MessageAdd(1,"本？　魔導書のページが書物の形になったの！？");
			ShinarioScript2.MessageAdd(2,"その通り。･･････あ、でも返す気はないわ。\nこれ、開く度に内容が変わるからお気に入りなの。");
			ShinarioScript2.Character (1,"Alice_Angry_L",200,0);
			ShinarioScript2.MessageAdd(1,"そう、だったら･･････。");
			ShinarioScript2.MessageAdd(2,"無理矢理取り返す、と。心を読むまでもないわね。");
			ShinarioScript2.MessageAdd(1,"地底の者が地上に出てくると災いを呼ぶだろうし、\n妥当な判断でしょう？");
			ShinarioScript2.MessageAdd(2,"ちょっと悲観的な見方をしすぎだと思うわ。\nあと、お友達の魔法使いは私のペットと遊んでるので、こっちには来れないわよ。");
			ShinarioScript2.MessageAdd(1,"くっ･･････。");
			ShinarioScript2.MessageAdd(2,"さあ、貴方は私にどんなトラウマを見せてくれるのかしら？");
			ShinarioScript2.SubCameraOff();
			// SystemOn(13) is the final call, after SubCameraOff, like the other pre-battle cases.
			ShinarioScript2.SystemOn(13);
			break;

		case 26:
			// This pre-battle scene for "BossSanae" ends with SystemOn(14). Case 29 is its
			// post-battle scene.
			ShinarioScript2.SubCameraOnBoss("BossSanae", new Vector3(0,1,4),0f);
			ShinarioScript2.Character(2,"Sanae_Smile",720,0);
			ShinarioScript2.MessageAdd(2,"待っていましたよ！");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"待ってた？");
			ShinarioScript2.MessageAdd(2,"貴方が今回の異変の原因ですね！");
			ShinarioScript2.MessageAdd(1,"ちょっと、何を言って･･････。");
			ShinarioScript2.MessageAdd(2,"だまらっしゃい！　神社をこんな所まで持ってくるなんて迷惑です！");
			ShinarioScript2.MessageAdd(1,"いえ、私がやったわけじゃないし。");
			ShinarioScript2.MessageAdd(2,"ここは華麗に貴方を倒して、ついでに異変も解決して評判を上げさせて頂きます！");
			ShinarioScript2.MessageAdd(1,"この巫女、たまに周りが見えなくなるわよね･･････。");
			ShinarioScript2.MessageAdd(2,"さあ、覚悟してください！");
			ShinarioScript2.Character (1,"Alice_Angry_L",200,0);
			ShinarioScript2.MessageAdd(1,"覚悟するのは貴方よ！");
			ShinarioScript2.SubCameraOff();
			ShinarioScript2.SystemOn(14);
			break;

		case 27:
			// The post-battle scene for "BossSatori" has a two-second WaitTime before the portrait
			// and ends at SubCameraOff with no SystemOn call.
			ShinarioScript2.SubCameraOnBoss("BossSatori", new Vector3(0,1,4),0f);
			ShinarioScript2.WaitTime(2.0f);
			ShinarioScript2.Character(2,"Satori",720,0);
			ShinarioScript2.MessageAdd(2,"負けてしまった･･････。");
			ShinarioScript2.SubCameraOff();
			break;

		case 28:
			// A talk with no camera call. Slot 2 is set to Satori only after Alice's two lines.
			ShinarioScript2.Character(1,"Alice_Happy_L",200,0);
			ShinarioScript2.MessageAdd(1,"魔導書のページ、何とか取り返したわ！");
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"じゃあ、私はこの異変を解決しに行くから･･････。");
			ShinarioScript2.Character(2,"Satori",720, 0);
			ShinarioScript2.MessageAdd(2,"はいはい、私達は大人しくしているわよ。");
			ShinarioScript2.MessageAdd(1,"･･････。やっぱりやりにくいわね。");
			ShinarioScript2.MessageAdd(2,"心を読まれるのが嫌だったら、さっさと帰るのをお勧めするわ。");
			ShinarioScript2.MessageAdd(1,"言われなくても帰らせて貰うわよ！");
			break;

		case 29:
			// The Sanae_Ero portrait set here is set again in case 30.
			ShinarioScript2.SubCameraOnBoss("BossSanae", new Vector3(0,1,4),0f);
			ShinarioScript2.Character(2,"Sanae_Ero",720, 0);
			ShinarioScript2.MessageAdd(2,"うぅ･･････まいりました～。");
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"全く、人を犯人扱いして襲いかかって来るなんて、まるで妖怪ね。");
			ShinarioScript2.MessageAdd(2,"反省してますよぅ。");
			ShinarioScript2.MessageAdd(1,"だったら、この神社の中に落ちていた魔法の品を渡しなさい。");
			ShinarioScript2.MessageAdd(2,"はい～");
			ShinarioScript2.SubCameraOff();
			break;

		case 30:
			// Uses only portraits and lines, alternating between slots 1 and 2, with no camera,
			// sound or SystemOn call.
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"よし、目標達成。");
			ShinarioScript2.Character(2,"Sanae_Ero",720, 0);
			ShinarioScript2.MessageAdd(2,"ところで、どうして魔法の品を集めているのですか？");
			ShinarioScript2.MessageAdd(1,"決まってるじゃない、この原因不明の状況を･･････。");
			ShinarioScript2.MessageAdd(2,"え？　原因がわかってないんですか？");
			ShinarioScript2.MessageAdd(1,"･･････まあね。魔理沙の拾ってきた魔導書が怪しいくらい。");
			ShinarioScript2.MessageAdd(2,"つまり、境界がおかしくなっていることには気づいていないと。");
			ShinarioScript2.MessageAdd(1,"境界？");
			ShinarioScript2.MessageAdd(2,"はい、この状況は、何らかの力で物事の境界が滅茶苦茶になったことが原因ですよ。");
			ShinarioScript2.MessageAdd(1,"つまり、土地の境界が狂ってああなってるってこと？");
			ShinarioScript2.MessageAdd(2,"この神社が魔法の森の近くに現れたのも、森の境界が大幅にずれたからでしょうね。");
			ShinarioScript2.MessageAdd(1,"そういうことね･･････すると、あの魔導書の持ち主は･･････。");
			ShinarioScript2.MessageAdd(2,"まったく、誰がやったか知りませんが、迷惑千万です。");
			ShinarioScript2.MessageAdd(1,"うん、おかげで誰がやったかわかった。感謝するわ。");
			ShinarioScript2.MessageAdd(2,"ええっ！　わかったんですか！？");
			ShinarioScript2.MessageAdd(1,"最有力の容疑者がいるわ。これは見つけて問い詰めないと。");
			break;

		case 31:
			// The same layout as cases 25 and 26: pre-battle talk, then SubCameraOff, then
			// SystemOn(16) as the last call.
			ShinarioScript2.SubCameraOnBoss("BossYuyuko", new Vector3(0,1,4),0f);
			ShinarioScript2.Character(2,"Yuyuko",720, 0);
			ShinarioScript2.MessageAdd(2,"いらっしゃい。お待ちしていたわ。");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"待ってた？　誰を？");
			ShinarioScript2.MessageAdd(2,"魔導書のページを集める者を。");
			ShinarioScript2.MessageAdd(1,"･･････どうやら、事情に詳しいみたいね。");
			ShinarioScript2.MessageAdd(2,"あなたよりは詳しいと思うわ。");
			ShinarioScript2.MessageAdd(1,"じゃあ、説明してもら･･････。");
			ShinarioScript2.MessageAdd(2,"駄目よ。頼まれてるんだから。");
			ShinarioScript2.MessageAdd(1,"頼まれてる？");
			ShinarioScript2.MessageAdd(2,"魔導書のページを集める人にお灸を据えてやれってね。");
			ShinarioScript2.MessageAdd(1,"ちょっとどういうことよ。私は被害者･･････。");
			ShinarioScript2.MessageAdd(2,"そんなわけで、私と戦って貰うわ！");
			ShinarioScript2.Character (1,"Alice_Sad_L",200,0);
			ShinarioScript2.MessageAdd(1,"なんて理不尽！！");
			ShinarioScript2.SubCameraOff();
			ShinarioScript2.SystemOn(16);
			break;

		case 32:
			// The post-battle scene for "BossYuyuko" has no WaitTime and no SystemOn call.
			ShinarioScript2.SubCameraOnBoss("BossYuyuko", new Vector3(0,1,4),0f);
			ShinarioScript2.Character(2,"Yuyuko",720, 0);
			ShinarioScript2.MessageAdd(2,"負けたわー。");
			ShinarioScript2.Character (1,"Alice_Sad_L",200,0);
			ShinarioScript2.MessageAdd(1,"勝ったわ。負けた方が余裕ありそうなのがなんか癪だけど。");
			ShinarioScript2.SubCameraOff();
			break;

		case 33:
			// Slot 2 is reused for Yuyuko, Yukari and Marisa. Character(2, ...) is called again
			// with a new name before each change of speaker, so every MessageAdd(2, ...) follows
			// the name last set on that slot. Moving a Character(2, ...) line changes which
			// portrait precedes the lines after it.
			ShinarioScript2.Character (1,"Alice_Happy_L",200,0);
			ShinarioScript2.MessageAdd(1,"よし、そろそろ魔導書の完成も見えてきたはず！");
			ShinarioScript2.Character(2,"Yuyuko",720, 0);
			ShinarioScript2.MessageAdd(2,"あらあら、それはおめでとうさんね。");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"そうだ、事情を知っているなら説明して貰いたいんだけれど。");
			ShinarioScript2.MessageAdd(2,"うーん、もうちょっとで妖夢を倒した魔法使いが来ると思うから、それからでいい？");
			ShinarioScript2.MessageAdd(1,"ああ、魔理沙はあっちで戦っているのね。");
			ShinarioScript2.MessageAdd(2,"そうそう、きっと彼女が来れば、説明役に適任な妖怪も出現するわ。");
			ShinarioScript2.MessageAdd(1,"説明役？");
			ShinarioScript2.CharacterDel(2);
			ShinarioScript2.MessageAdd(2,"私よ。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(1,"うわぁ！　びっくりした！　や、八雲紫！？");
			ShinarioScript2.MessageAdd(2,"どうやら無事に終わったみたいね。幽々子、礼を言うわ。");
			ShinarioScript2.Character(2,"Yuyuko",720, 0);
			ShinarioScript2.MessageAdd(2,"いえいえ、なかなか楽しかったわよ。");
			ShinarioScript2.MessageAdd(1,"ど、どういうことよ。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"まさかここに来るのが貴方とはね。予想では魔理沙だったんだけれど。");
			ShinarioScript2.MessageAdd(1,"森がおかしくなった原因、聞かせてくれるんでしょうね？");
			ShinarioScript2.MessageAdd(2,"安心なさい。魔理沙が来たら話してあげるわ。");
			ShinarioScript2.Character(2,"Marisa_Happy",720, 0);
			ShinarioScript2.MessageAdd(2,"おお、アリス。そっちも片が付いたか？");
			ShinarioScript2.MessageAdd(1,"さあ、魔理沙も来たし、説明してくれるんでしょうね？");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"私を信用しなさい。");
			ShinarioScript2.Character(2,"Marisa_Sad1",720, 0);
			ShinarioScript2.MessageAdd(2,"げ、紫。");
			ShinarioScript2.MessageAdd(1,"げ？");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"ここに私がいることに何か問題でも？");
			ShinarioScript2.Character(2,"Marisa_Sad1",720, 0);
			ShinarioScript2.MessageAdd(2,"な、何もないぜ。");
			ShinarioScript2.MessageAdd(1,"それじゃあ、あの魔導書のことから全部説明してもらえる？");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"そうね。結論から言うわ。その魔導書を作ったのは私よ。");
			ShinarioScript2.MessageAdd(1,"それは想像がついてる。何のために作ったものなの？");
			ShinarioScript2.MessageAdd(2,"昔、強力な妖怪を封じるために作ったの。");
			ShinarioScript2.Character(2,"Marisa_Sad1",720, 0);
			ShinarioScript2.MessageAdd(2,"ほ、ほう。そうだったのか。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(1,"なるほど。妖怪をページという境界で区切ることで力を分割したのね。");
			ShinarioScript2.MessageAdd(2,"まあ、そんなところね。\nせっかく封印しておいたのに、「誰か」がうっかり封印を解いちゃってねぇ･･････。");
			ShinarioScript2.MessageAdd(1,"へぇ･･････「誰か」さんがねぇ。");
			ShinarioScript2.Character(2,"Marisa_Sad1",720, 0);
			ShinarioScript2.MessageAdd(2,"････････････。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(1,"参考までに聞くけれど、この魔導書、どこにあったの？");
			ShinarioScript2.MessageAdd(2,"森の中の洞窟にあったんだけれど、香霖堂の主人が見つけて所有していたわ。\n「誰か」が悪戯すると危ないから、近いうちに回収に行くつもりだったのだけれど。");
			ShinarioScript2.MessageAdd(1,"回収する前に「誰か」が封印を解いてしまったのね。");
			ShinarioScript2.Character(2,"Marisa_Angry",720, 0);
			ShinarioScript2.MessageAdd(2,"そ、そいつはけしからんな！。");
			ShinarioScript2.MessageAdd(1,"魔理沙。");
			ShinarioScript2.Character(2,"Marisa_Smile",720, 0);
			ShinarioScript2.MessageAdd(2,"な、なんだ？");
			ShinarioScript2.MessageAdd(1,"そういえば、この魔導書をどこで見つけたか聞いていなかったわね？");
			ShinarioScript2.MessageAdd(2,"お、おう。");
			ShinarioScript2.MessageAdd(1,"どういう経緯で発見したか、詳しく聞いていいかしら？");
			ShinarioScript2.Character(2,"Marisa_Sad1",720, 0);
			ShinarioScript2.MessageAdd(2,"あー、その、なんだ･･････。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"一回くらい、私の使い魔が警告したと思うけれど？");
			ShinarioScript2.Character(2,"Marisa_Happy",720, 0);
			ShinarioScript2.MessageAdd(2,"実力で追い返したぜ。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"･･････魔理沙にはちょっと反省して貰う必要がありそうね。");
			ShinarioScript2.Character(2,"Marisa_Smile",720, 0);
			ShinarioScript2.MessageAdd(2,"いや、私としてもあんな事態になるとは思わなくてだな。");
			ShinarioScript2.Character (1,"Alice_Angry_L",200,0);
			ShinarioScript2.MessageAdd(1,"やっぱり貴方が諸悪の根源じゃない！　\n･･････覚悟しなさいよ！");
			ShinarioScript2.MessageAdd(2,"おいおい、暴力はいけないぜ！");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"まあ待ちなさいよ。とりあえず、二人とも魔導書とページを私に寄越しなさい。");
			// Both slots are set again before the hand-over lines, so the next two messages follow
			// Alice_Smile_L and Marisa_Sad1.
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.Character(2,"Marisa_Sad1",720, 0);
			ShinarioScript2.MessageAdd(2,"わかった。ほらよ。");
			ShinarioScript2.MessageAdd(1,"はい、どうぞ。");
			// The magic-book sound comes before WhiteOut, and slot 2 is switched to Yukari only
			// after the white-out.
			ShinarioScript2.Se(GameSystemScript.seMagicBook);
			ShinarioScript2.WhiteOut ();
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(1,"これで完成？");
			ShinarioScript2.MessageAdd(2,"ええ、元通りね。責任を取ってもらう意味で、全部魔理沙に集めてもらうつもりだったんだけど、\nアリスのおかげで早く済んで良かったわ。");
			ShinarioScript2.Character(2,"Marisa_Smile",720, 0);
			ShinarioScript2.MessageAdd(2,"完成した魔導書で何をするんだ？");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"決まっているじゃない。妖怪を再封印するのよ。");
			ShinarioScript2.MessageAdd(1,"その妖怪、今はどこにいるの？");
			ShinarioScript2.MessageAdd(2,"森の外で霊夢が戦ってるわ。鬼が言っていなかった？　\n霊夢は外に出て行ったって。");
			ShinarioScript2.Character(2,"Marisa_Smile",720, 0);
			ShinarioScript2.MessageAdd(2,"そうか、てっきり霊夢は自分の力で外に出たかと思ったが。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(1,"紫の仕業だったのね。");
			ShinarioScript2.MessageAdd(2,"貴方たちは魔導書の再構築を、私は霊夢とそれまでの時間稼ぎを。そういう計画だったのよ。");
			ShinarioScript2.MessageAdd(1,"じゃあ、計画はもう最終段階ね。");
			ShinarioScript2.MessageAdd(2,"そうね。これを持って霊夢のところに行けば万事解決。\n森も元に戻る･･････。");
			ShinarioScript2.Character(2,"Marisa_Happy",720, 0);
			ShinarioScript2.MessageAdd(2,"そいつは何よりだぜ。");
			ShinarioScript2.MessageAdd(1,"あとは･･････私のこの怒りをどこにぶつけるかね。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"精神的報酬として、そこの魔理沙に怒りをぶつけるといいわ。\n･･････私の分もね。");
			ShinarioScript2.Character(2,"Marisa_Angry",720, 0);
			ShinarioScript2.MessageAdd(2,"おいおい、私の人権とか意志が無視されているぜ。\n･･････こうなったら、こうだ！！");
			// Here the escape footstep sound, not the magic-book sound, precedes WhiteOut. It
			// comes after CharacterDel(2), so slot 2 stays empty through Alice's next line until
			// Yukari is set again.
			ShinarioScript2.CharacterDel(2);
			ShinarioScript2.Se(GameSystemScript.seFootEscape);
			ShinarioScript2.WhiteOut();
			ShinarioScript2.MessageAdd(1,"あ、逃げた。");
			ShinarioScript2.Character(2,"Yukari",720, 0);
			ShinarioScript2.MessageAdd(2,"もうしばらく森の境界はこのままにしておくわ、外には出られないから安心して。");
			ShinarioScript2.MessageAdd(1,"じゃあ、その間に精神的報酬とやらを受け取らせて頂くとしましょう。");
			ShinarioScript2.MessageAdd(2,"存分にするといいわ、人形遣いさん。");
			ShinarioScript2.MessageAdd(1,"あんまり激しく動かしすぎて、人形が痛まないか心配ね。");
			break;

		case 34:
			// Both slots are deleted before SubCameraOff and SystemOn(17), the same exit as case
			// 9.
			ShinarioScript2.SubCameraOnBoss("BossMarisa", new Vector3(0,1,4),0f);
			ShinarioScript2.Character(2,"Marisa_Angry",720, 0);
			ShinarioScript2.MessageAdd(2,"き、来たか！");
			ShinarioScript2.Character (1,"Alice_Angry_L",200,0);
			ShinarioScript2.MessageAdd(1,"勿論よ。さあ、もう年貢の納め時よ、諸悪の根源。");
			ShinarioScript2.MessageAdd(2,"まるで全部私が悪いかのような言い方だな。");
			ShinarioScript2.MessageAdd(1,"全部あなたが悪いでしょうが！！");
			ShinarioScript2.MessageAdd(2,"おいおい、あんまり怒ると手元が狂うぜ。");
			ShinarioScript2.MessageAdd(1,"大丈夫よ。私、怒ると冷静になるタイプだから。");
			ShinarioScript2.MessageAdd(2,"奇遇だな。私は怒られると冷静になるタイプだぜ。");
			ShinarioScript2.MessageAdd(1,"反省の余地なし･･････。これはちょっと厳しくいかないと。");
			ShinarioScript2.MessageAdd(2,"ま、待て！　話せばわかる！");
			ShinarioScript2.MessageAdd(1,"問答無用！！");
			ShinarioScript2.CharacterDel(1);
			ShinarioScript2.CharacterDel(2);
			ShinarioScript2.SubCameraOff();
			ShinarioScript2.SystemOn(17);
			break;

		case 35:
			// A slot-1 monologue. The expression changes to Alice_Happy_L only for the last line.
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"さて、魔理沙はこっちの方に来たみたいだけど。");
			ShinarioScript2.MessageAdd(1,"どうやってぶちのめ･･････いえ、しばき･･････ぶっ飛ばしてやろうかしら。");
			ShinarioScript2.MessageAdd(1,"いけないわね。どうしても下品な表現しか出てこないわ。");
			ShinarioScript2.Character(1,"Alice_Happy_L",200,0);
			ShinarioScript2.MessageAdd(1,"まあ、相応の報いは受けて貰わないとね。");
			break;

		case 36:
			// Like cases 3 and 4, this case calls SystemOn twice. SystemOn(20) comes after Alice's
			// first line and before Marisa's portrait, and SystemOn(18) is the final call after
			// SubCameraOff.
			ShinarioScript2.SubCameraOnBoss("BossMarisa", new Vector3(0,1,4),0f);
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"よし！　このくらいでいいでしょう！");
			ShinarioScript2.SystemOn(20);
			ShinarioScript2.Character(2,"Marisa_Sad2",720, 0);
			ShinarioScript2.MessageAdd(2,"くそっ、酷い目にあったぜ。");
			ShinarioScript2.MessageAdd(1,"酷い目にあったのは私の方よ。それともまだお仕置きが足りないかしら？");
			ShinarioScript2.MessageAdd(2,"い、いや。もう十分だ。私が悪かった。この通り。");
			ShinarioScript2.MessageAdd(1,"よし、いいでしょう。というか、下手に隠さず、最初から全部言えば良かったのに。");
			ShinarioScript2.Character(2,"Marisa_Sad1",720, 0);
			ShinarioScript2.MessageAdd(2,"全部話してたら、どうなったんだ？");
			ShinarioScript2.MessageAdd(1,"コテンパンにした上で、手伝ってあげたわ。");
			ShinarioScript2.Character(2,"Marisa_Angry",720, 0);
			ShinarioScript2.MessageAdd(2,"順序が変わるだけじゃないか。");
			ShinarioScript2.Character(2,"Marisa_Smile",720, 0);
			// Marisa's portrait is set before the magic-book sound and WhiteOut, so Marisa_Smile
			// is already set when the line after the white-out is added.
			ShinarioScript2.Se(GameSystemScript.seMagicBook);
			ShinarioScript2.WhiteOut();
			ShinarioScript2.MessageAdd(2,"お、なんだなんだ？");
			ShinarioScript2.MessageAdd(1,"どうやら、おかしくなった境界が元に戻っていくようね。");
			ShinarioScript2.MessageAdd(2,"霊夢と紫が上手くやったんだな。");
			ShinarioScript2.MessageAdd(1,"ええ、湖、神社、地霊殿、白玉楼、全部元通りになるわ。");
			ShinarioScript2.Character(2,"Marisa_Happy",720, 0);
			ShinarioScript2.MessageAdd(2,"冥界辺りはそのままだと、夏場の避暑地として便利そうだったんだがなー。");
			ShinarioScript2.Character (1,"Alice_Happy_L",200,0);
			ShinarioScript2.MessageAdd(1,"まだ反省が足りないようね？");
			ShinarioScript2.Character(2,"Marisa_Angry",720, 0);
			ShinarioScript2.MessageAdd(2,"じょ、冗談。冗談だ。");
			ShinarioScript2.Character (1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"全く。本当に反省しているのかしら？");
			ShinarioScript2.Character(2,"Marisa_Sad1",720, 0);
			ShinarioScript2.MessageAdd(2,"反省しているぜ。･･････今は。");
			ShinarioScript2.MessageAdd(1,"はあ。ま、いいわ。次からはうかつに魔導書を開くんじゃないわよ。");
			ShinarioScript2.Character(2,"Marisa_Smile",720, 0);
			ShinarioScript2.MessageAdd(2,"前向きに善処するぜ。");
			ShinarioScript2.MessageAdd(1,"じゃ、私は帰るから。");
			ShinarioScript2.MessageAdd(2,"おう。私は香霖の様子を見てから帰るぜ。");
			ShinarioScript2.MessageAdd(1,"ちゃんと店主にも謝罪しなさいよ？");
			ShinarioScript2.MessageAdd(2,"も、勿論わかってるさ。");
			ShinarioScript2.SubCameraOff();
			ShinarioScript2.SystemOn(18);
			break;

		case 37:
			// Five Alice lines, two SystemMessage calls, and SystemOn(19) as the final call.
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"ふぅ。本当に酷い目に遭ったわ。");
			ShinarioScript2.MessageAdd(1,"魔理沙のおかげで自分のことが何も出来なかったじゃない。");
			ShinarioScript2.MessageAdd(1,"まあ、異変が起きて、幻想郷が大変なことになるよりはマシかな･･････。");
			ShinarioScript2.MessageAdd(1,"仕方ない、自分のことは明日以降にしましょう。");
			ShinarioScript2.MessageAdd(1,"しばらくは、異変に巻き込まれたく無いなあ･･････。");
			ShinarioScript2.SystemMessage("こうして、魔導書のもたらした異変は幕を閉じる。\n魔理沙は明日にでも異変が起きれば迷わず飛び出すだろう。\nアリスは明日も、異変が起きないことを期待しているだろう。");
			ShinarioScript2.SystemMessage("君子危うきに近寄らず。\n\n幻想郷では、隠者を気取っても、状況がそれを許してくれるとは限らない。");
			ShinarioScript2.SystemOn(19);
			break;

		case 38:
			// A two-line slot-1 monologue with no other calls.
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"うーん、あの氷塊が怪しいと思うんだけど。");
			ShinarioScript2.MessageAdd(1,"まだ外で取ってないアイテムがあるのかしら？");
			break;

		case 39:
			// Differs in order from case 24. Marisa's portrait and the door sound come before
			// MarisaCreate, and Alice's portrait is set before Look(1, 0, 0, 0.5f).
			ShinarioScript2.Move (-2.0f, 0, 0, 1.0f);
			ShinarioScript2.Character (2, "Marisa_Smile",720,0);
			ShinarioScript2.Se(GameSystemScript.seDoorOpen2D);
			ShinarioScript2.MarisaCreate (1.467915f,-0.00696373f,0.05620691f,-90.0f);
			ShinarioScript2.MessageAdd (2,"ただいまー。いやー、我が家は落ち着くぜ。");
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.Look (1, 0, 0, 0.5f);
			ShinarioScript2.MessageAdd(1,"･･････面倒だから指摘しないわよ。で、どうだった？");
			ShinarioScript2.MessageAdd(2,"いやあ、地霊殿ではペットに追いかけられるし、神社じゃ神様の相手をするしで散々だったぜ。");
			ShinarioScript2.MessageAdd(1,"なかなか頑張ったみたいじゃない。");
			ShinarioScript2.MessageAdd(2,"そういうアリスの方はどうだったんだ？");
			ShinarioScript2.MessageAdd(1,"似たようなものよ。でも、この異変の原因について進展があったわ。");
			ShinarioScript2.MessageAdd(2,"ほんとか！　神社の神様はケチだから教えてくれなかったんだぜ。");
			ShinarioScript2.MessageAdd(1,"神社の巫女が言っていたんだけれど、どうやら魔法の森の中で境界がおかしくなっているそうよ。");
			ShinarioScript2.MessageAdd(2,"なるほど。それで色々納得だぜ。");
			ShinarioScript2.MessageAdd(1,"おかげで犯人の目星も着いたわ。");
			ShinarioScript2.MessageAdd(2,"ああ･･････犯人は八雲紫だな。");
			ShinarioScript2.MessageAdd(1,"そうでしょうね。");
			ShinarioScript2.MessageAdd(2,"じゃあ、この魔導書を用意したのも紫か。");
			ShinarioScript2.MessageAdd(1,"理由はわからないけれど、紫の力で作られているのは間違い無いと思う。");
			ShinarioScript2.MessageAdd(2,"さながら境界の力を操る魔導書ってところかな？");
			ShinarioScript2.MessageAdd(1,"操れ無くて暴走してるじゃない･･････。");
			ShinarioScript2.MessageAdd(2,"ページが戻るたびに行ける場所が増えるのは、境界の力を制御できるようになってるからかもしれないじゃないか。");
			ShinarioScript2.MessageAdd(1,"そういう可能性も無くはないけどね。");
			ShinarioScript2.MessageAdd(2,"ともあれ大収穫だ。犯人の目星がついたしな。後はいつも通り･･････。");
			ShinarioScript2.MessageAdd(1,"見つけて叩くだけね。");
			ShinarioScript2.MessageAdd(2,"じゃあ、私が見つけて来たページも足して、魔導書を元に戻すとしますか。");
			ShinarioScript2.MessageAdd(1,"そうね。早くやっちゃいましょう。");
			ShinarioScript2.MessageAdd(2,"じゃあいくぜ。");
			// The magic-book sound and WhiteOut come in the same adjacent order as in case 24.
			ShinarioScript2.Se(GameSystemScript.seMagicBook);
			ShinarioScript2.WhiteOut ();
			ShinarioScript2.MessageAdd(2,"さあて、今度はどうなったかなー？");
			ShinarioScript2.MessageAdd(1,"真犯人に迫れるような場所に行けるといいのだけれど。");
			ShinarioScript2.MessageAdd(2,"何にせよ、外に出て探索するしかないみたいだぜ？");
			ShinarioScript2.MessageAdd(1,"そうね。全く、誰のせいでこんなことになったのやら。");
			// Ends with the same CharacterDel, MarisaDelete and door-sound exit as cases 1 and 24,
			// with no Alice line after it.
			ShinarioScript2.CharacterDel (2);
			ShinarioScript2.MarisaDelete ();
			ShinarioScript2.Se(GameSystemScript.seDoorOpen2D);
			break;

		case 40:
			// Alice's portrait is set to Alice_Happy_L for the first line, then to Alice_Smile_L
			// after Suika's reply.
			ShinarioScript2.Character(1,"Alice_Happy_L",200,0);
			ShinarioScript2.MessageAdd(1,"よし、これで異変解決に一歩近づいたわ。");
			ShinarioScript2.Character(2,"Suika",720, 0);
			ShinarioScript2.MessageAdd(2,"ま、頑張りな。");
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"ところで貴方、この異変の原因に心辺りは無い？");
			ShinarioScript2.MessageAdd(2,"知らないね。異変の後の宴会には興味津々だけどさ。");
			ShinarioScript2.MessageAdd(1,"･･････そう、聞いた私がバカだったわ。");
			ShinarioScript2.MessageAdd(2,"それはあれか、無知の知ってやつかい？");
			ShinarioScript2.MessageAdd(1,"他人には期待できないと再確認しただけよ。先に進めそうな方法を手に入れただけでも良しとするわ。");
			ShinarioScript2.MessageAdd(2,"前向きなのはいいことだ。･･････一杯飲んでくかい？");
			ShinarioScript2.MessageAdd(1,"だから、それどころじゃないんだって･･････。");
			break;

		case 41:
			// Alice's expression changes to Alice_Sad_L only before the last line.
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"地霊殿、地底に存在しているはずなんだけれど。");
			ShinarioScript2.MessageAdd(1,"ここ、住んでいる妖怪が問題よね･･････。");
			ShinarioScript2.Character(1, "Alice_Sad_L",200,0);
			ShinarioScript2.MessageAdd(1,"出来れば会いたくないなぁ。");
			break;

		case 42:
			// A three-line slot-1 monologue with no camera, sound or SystemOn call.
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"守矢神社･･････。山の上にある、神々の住まう場所。");
			ShinarioScript2.MessageAdd(1,"異変について詳しそうな存在がいるけれど、\nどれと会っても面倒なことになりそう。");
			ShinarioScript2.MessageAdd(1,"出来れば巫女だか神だか人だかわからないのが\n出て来て欲しい所ね。･･････一番楽だから。");
			break;

		case 43:
			// The same shape as case 42: one portrait call, then three slot-1 lines.
			ShinarioScript2.Character(1,"Alice_Smile_L",200,0);
			ShinarioScript2.MessageAdd(1,"冥界か。来る所まで来た感じね。");
			ShinarioScript2.MessageAdd(1,"ここの主は真犯人と仲が良いはずだから手がかりをもっているかも。");
			ShinarioScript2.MessageAdd(1,"ま、私にはまだ行く予定の無い場所だから、早めに切り上げてしまいましょう。");
			break;

		case 44:
			// Cases 44, 45 and 47 each issue one message and are recorded separately, so each can
			// appear on its own call.
			ShinarioScript2.SystemMessage ("白玉楼の封印が解かれた。");			
			break;

		case 45:
			ShinarioScript2.SystemMessage ("守矢神社の封印が解かれた。");			
			break;

		case 46:
			ShinarioScript2.SystemMessage ("ミニマップにアイテムが表示されるようになった。");			
			break;

		case 47:
			// Case 47 is the highest number handled. After it, control leaves the switch and the
			// number is added to shinarioEndList.
			ShinarioScript2.SystemMessage ("地霊殿の封印が解かれた。");			
			break;
		}
		//ListShinarioEndに追加
		GameDataScript.shinarioEndList.Add(shinarioNo);
	}
}
