/*
 * Maps archive entries to their titles, a sort number and their page text, and records newly found
 * entries in shared game data. Each entry is keyed by a group number times 100 plus a sequence
 * number within the group. ArchiveItemAdd hands out the next sequence number in a group and asks
 * ArchiveTitleGet for that entry's sort number. It then pushes a packed value into the archive
 * lists held as static state on GameDataScript. The key it returns can be passed to
 * ArchiveTitleGet and ArchiveMemoGet, which only look up hard-coded text. The three methods that
 * do this work are static, so callers need no instance of the component.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 資料館関連データ
/// </summary>
public class ArchiveShinarioScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Returns the title of the entry keyed by groupRenNo and sets sNo to that entry's sort number.
	/// ArchiveItemAdd places the sort number in the highest digits of the archive list values, so
	/// sorting orders entries by it across groups rather than group by group. A key with no case
	/// below falls through to an empty string with sNo -1; callers must test for that, since no
	/// exception is raised.
	/// </summary>
	public static string ArchiveTitleGet(int groupRenNo, out int sNo) {

		// Splits the key into group and entry. For 702, groupNo is 7 and itemNo is 2, which the
		// switches below resolve to the title with sNo 15. The key only stays unambiguous while
		// the sequence part is below 100.
		int groupNo = groupRenNo / 100;
		int itemNo = groupRenNo % 100;
		// The outer switch picks the group and the inner switch picks the entry within it. Every
		// matched case returns at once, so the break after each inner switch is reached only when
		// itemNo is not listed for that group.
		switch (groupNo) {
		case 1:
			// 妖精のメモ
			switch (itemNo) {
			case 1:
				sNo = 1;
				return "『妖精のメモ　その1』";
			case 2:
				sNo = 2;
				return "『妖精のメモ　その2』";
			case 3:
				sNo = 3;
				return "『妖精のメモ　その3』";
			}
			// From here an unlisted itemNo reaches the fallback at the end, which is the only
			// place sNo is assigned on this path.
			break;
		case 2:
			// 外の世界の紙に書かれた記述
			switch (itemNo) {
			// Sort numbers within a group need not be consecutive. This group's three entries take
			// 4, 13 and 20, so in the sorted archive lists they sit between entries of other
			// groups.
			case 1:
				sNo = 4;
				return "『外の世界の紙に書かれた記述　その1』";
			case 2:
				sNo = 13;
				return "『外の世界の紙に書かれた記述　その2』";
			case 3:
				sNo = 20;
				return "『外の世界の紙に書かれた記述　その3』";
			}
			break;
		case 3:
			// 門番日誌
			switch (itemNo) {
			case 1:
				sNo = 5;
				// Group 3 defines only its first entry. Any other item number for it, such as the
				// key 302, ends in the fallback below.
				return "『門番日誌』";
			}
			break;
		case 4:
			// 天狗の取材メモ
			switch (itemNo) {
			case 1:
				sNo = 6;
				return "『天狗の取材メモ　その1』";
			case 2:
				sNo = 7;
				return "『天狗の取材メモ　その2』";
			case 3:
				sNo = 8;
				return "『天狗の取材メモ　その3』";
			}
			break;
		case 5:
			// 光の妖精の日記
			switch (itemNo) {
			case 1:
				sNo = 9;
				return "『光の妖精の日記その1』";
			case 2:
				// The second entry of group 5 takes 27, the largest sort number defined here, so
				// it sorts after every other entry.
				sNo = 27;
				return "『光の妖精の日記その2』";
			}
			break;
		case 6:
			// さとりの日記帳
			switch (itemNo) {
			case 1:
				// Entries in one group can carry differently named titles. What ties them together
				// is only the shared groupNo and their sequence numbers.
				sNo = 10;
				return "『さとりの日記帳』";
			case 2:
				sNo = 11;
				return "『お燐の作業日誌』";
			case 3:
				sNo = 12;
				return "『名も無き走り書き』";
			}
			break;
		case 7:
			// 早苗の業務日誌
			switch (itemNo) {
			case 1:
				sNo = 14;
				return "『早苗の業務日誌　その1』";
			case 2:
				sNo = 15;
				return "『神様の走り書き』";
			case 3:
				sNo = 16;
				return "『早苗の業務日誌　その2』";
			}
			break;
		case 8:
			// 妖夢の日記
			switch (itemNo) {
			case 1:
				sNo = 17;
				return "『妖夢の日記　その1』";
			case 2:
				sNo = 18;
				return "『幽々子の覚え書き』";
			case 3:
				sNo = 19;
				return "『妖夢の日記　その2』";
			}
			break;
		case 9:
			// シャンハイ人形の物語
			switch (itemNo) {
			// Group 9 has the most entries, six, with consecutive sort numbers 21 to 26.
			case 1:
				sNo = 21;
				return "『シャンハイ人形の物語その1』";
			case 2:
				sNo = 22;
				return "『シャンハイ人形の物語その2』";
			case 3:
				sNo = 23;
				return "『シャンハイ人形の物語その3』";
			case 4:
				sNo = 24;
				return "『シャンハイ人形の物語その4』";
			case 5:
				sNo = 25;
				return "『シャンハイ人形の物語その5』";
			case 6:
				sNo = 26;
				return "『シャンハイ人形の物語その6』";
			}
			break;
		}
		// Fallback for any key not matched above, including a sequence number past a group's last
		// defined entry.
		sNo = -1;
		return string.Empty;
	}

	/// <summary>
	/// Builds the pages of the entry keyed by groupRenNo as one string per page, in reading order;
	/// every entry begins with a page showing its title. For an unknown key it returns an empty
	/// list, not null, so a caller that pages through the result simply finds no pages. The list is
	/// untyped, so its elements come back as object and need a cast to string.
	/// </summary>
	public static ArrayList ArchiveMemoGet(int groupRenNo) {
		
		int groupNo = groupRenNo / 100;
		int itemNo = groupRenNo % 100;
		
		// A new list is built on every call, so a caller can keep or change the result without
		// affecting later calls.
		ArrayList result = new ArrayList ();
		// s is reused for every page. Each assignment is followed by Add, and the order of those
		// Add calls is the page order.
		string s = string.Empty;
		// 台詞
		switch (groupNo) {
		// The keys here match ArchiveTitleGet case for case. A key that yields a title also yields
		// pages, and an unknown key yields both an empty title and an empty list.
		case 1:
			// 妖精のメモ
			switch (itemNo) {
			case 1:
				// Most pages follow one layout. Text lines are separated by a blank line. A
				// one-line page gets two leading newlines, a two-line page gets one, and
				// three-line pages get none, so shorter pages start lower and fill a similar
				// vertical span. Leading spaces indent lines horizontally.
				s = "\n\n" +
					"        『妖精のメモ　その1』";
				result.Add (s);
				s = "\n\n" +
					"      チルノちゃんがおかしい。";
				result.Add (s);
				s = "\n\n" +
					"    というか、湖が全部おかしい。";
				result.Add (s);
				s = "いつの間にか森の中に引っ越していた。\n\n" +
					"チルノちゃんは何か変わった道具を\n\n" +
					"手に入れたらしく、大分力が増している。";
				result.Add (s);
				s = "  おかげで、おかしいくらい調子に\n\n" +
					"  乗っている。\n\n" +
					"  力試しで私を攻撃してきたし･･････。";
				result.Add (s);
				s = "    散策して見つけたおかしな力を\n\n" +
					"    感じる物はチルノちゃんから\n\n" +
					"    離れた場所に置いておこうと思う。";
				result.Add (s);
				break;
			case 2:
				s = "\n\n" +
					"        『妖精のメモ　その2』";
				result.Add (s);
				s = "上空を黒白の魔法使いが通過したので\n\n" +
					"隠れてやり過ごした。\n\n" +
					"この異変について調べているのだろう。";
				result.Add (s);
				s = "\n" +
					"    きっと話しかけると問答無用で\n\n" +
					"    攻撃されるのだ。そういう人種だ。";
				result.Add (s);
				// Four-line pages, like three-line ones, take no leading newline, since they
				// already fill the span.
				s = "  どうやら魔法使いはチルノちゃんを\n\n" +
					"  無視して紅魔館に向かったみたい。\n\n" +
					"  湖に散らばってるおかしな力を\n\n" +
					"  感じる物ってきっと異変関係よね。";
				result.Add (s);
				s = "\n" +
					"    調子に乗ってるチルノちゃん、\n\n" +
					"    誰が倒しに来るのかしら？";
				result.Add (s);
				break;
			case 3:
				s = "\n\n" +
					"        『妖精のメモ　その3』";
				result.Add (s);
				s = "\n紅魔館の方で派手な弾幕の光が見える。\n\n" +
					"きっと魔法使いが暴れているのだろう。";
				result.Add (s);
				s = "\n" +
					"    異変解決したいのか、\n\n" +
					"    暴れたいのかどっちだろうか。";
				result.Add (s);
				s = "\n\n" +
					"        どっちもかもしれない。";
				result.Add (s);
				s = "  そういえば、こんな異変が起きているのに\n\n" +
					"  巫女の姿が見えない。\n\n" +
					"  魔法の森の近くは怖いから、\n\n" +
					"  早くどうにかして欲しい。";
				result.Add (s);
				break;
			}
			// Each outer case ends with its own break after the inner switch. An unmatched itemNo
			// leaves result empty, and that empty list is returned.
			break;
		case 2:
			// 外の世界の紙に書かれた記述
			switch (itemNo) {
			case 1:
				s = "\n\n" +
					"『外の世界の紙に書かれた記述　その1』";
				result.Add (s);
				s = "\n\n" +
					"        変わった本を見つけた。";
				result.Add (s);
				s = "しかし読めない。\n\n" +
					"だが、どんな本なのかはわかった。\n\n" +
					"今度、鈴奈庵にでも持って行くとしよう。";
				result.Add (s);
				break;
			case 2:
				s = "\n\n" +
					"『外の世界の紙に書かれた記述　その2』";
				result.Add (s);
				s = "\n" +
					"    鈴奈庵に持ち込んだ結果。\n\n" +
					"    例の本は歴とした魔導書だと言う。";
				result.Add (s);
				s = "\n\n" +
					"  非常に興味深いが、僕には読めない。";
				result.Add (s);
				s = "\n" +
					"  というか、厳重に封がしてあって\n\n" +
					"  開くことすら出来ない。";
				result.Add (s);
				s = "\n" +
					"  小鈴が売ってくれと強く主張したが、\n\n" +
					"  丁重にお断りした。";
				result.Add (s);
				s = "      所有者がわからない以上、\n\n" +
					"      僕のコレクションに加えても\n\n" +
					"      構わないだろう。";
				result.Add (s);
				s = "\n\n" +
					"  こっそり店の奥にでもしまっておこう。";
				result.Add (s);
				break;
			case 3:
				s = "\n\n" +
					"『外の世界の紙に書かれた記述　その3』";
				result.Add (s);
				s = "\n\n" +
					"      このメモを読んでいる人へ。";
				result.Add (s);
				s = "\n" +
					"  貴方が異変の真相を追う人ならば、\n\n" +
					"  僕からお願いがある。";
				result.Add (s);
				s = "\n\n" +
					"        魔理沙にお仕置きしてくれ。";
				result.Add (s);
				s = "\n" +
					"彼女は店の奥に仕舞って置いた魔導書を\n\n" +
					"見つけ、紐解いてしまった。";
				result.Add (s);
				s = "\n" +
					"    近いうちにある妖怪に\n\n" +
					"    渡す予定だった危険な魔導書だ。";
				result.Add (s);
				s = "\n" +
					"    おかげで店は大変な有様で、\n\n" +
					"    僕はさっき気絶から目覚めた。";
				result.Add (s);
				s = "\n\n" +
					"･･････魔理沙は逃亡した後だった。";
				result.Add (s);
				s = "誰でもいい、僕の代わりに魔理沙に\n\n" +
					"然るべき罰を与えてくれ。\n\n" +
					"彼女に世の理を叩き込んで欲しい。";
				result.Add (s);
				s = "\n" +
					"とりあえず、僕は滅茶苦茶になった店の\n\n" +
					"片付けでもしようと思う。";
				result.Add (s);
				break;
			}
			break;
		case 3:
			// 門番日誌
			switch (itemNo) {
			case 1:
				s = "\n\n" +
					"        『門番日誌』";
				result.Add (s);
				s = "    また魔法使いの進入を許したと\n\n" +
					"    いうことでパチュリー様から\n\n" +
					"    お叱りを受けました。";
				result.Add (s);
				s = "  でもでも、いつも空から図書館に\n\n" +
					"  直行してますし、\n\n" +
					"  そもそも空中からの侵入は門番一人の\n\n" +
					"  仕事にしては大変すぎると思います！";
				result.Add (s);
				s = "\n" +
					"      ああ、また勢い余って\n\n" +
					"      愚痴を書いてしまいました。";
				result.Add (s);
				s = "\n\n" +
					"  この日誌は湖に流しましょう･･････。";
				result.Add (s);
				break;
			}
			break;
		case 4:
			// 天狗の取材メモ
			switch (itemNo) {
			case 1:
				s = "\n\n" +
					"      『天狗の取材メモ　その1』";
				result.Add (s);
				s = "    このメモを手に入れた方へ。\n\n" +
					"    魔法の森の中の状況を教えて下さい。\n\n" +
					"    内容によっては報酬有。\n\n" +
					"              文々。新聞";
				result.Add (s);
				break;
			case 2:
				s = "\n\n" +
					"      『天狗の取材メモ　その2』";
				result.Add (s);
				s = "\n" +
					"  冷静に考えると、魔法の森の中から\n\n" +
					"  返事を出す方法が無い気がしますね。";
				result.Add (s);
				s = "    これを見た方、どうにか根性で\n\n" +
					"    中の様子をお知らせ下さい！！\n\n" +
					"    お待ちしています！";
				result.Add (s);
				s = "    ･･････これは森の外について\n\n" +
					"    調べた方が早そうですかね。\n\n" +
					"              文々。新聞";
				result.Add (s);
				break;
			case 3:
				s = "\n\n" +
					"      『天狗の取材メモ　その3』";
				result.Add (s);
				s = "\n\n" +
					"        魔法の森の中の方へ。";
				result.Add (s);
				s = "    外の方で取材対象が出来たので、\n\n" +
					"    しばらくこちらから連絡が\n\n" +
					"    出来なくなります。";
				result.Add (s);
				s = "  しかし、中の様子に関する情報は\n\n" +
					"  随時お待ちしておりますのでご安心を。\n\n" +
					"            文々。新聞";
				result.Add (s);
				break;
			}
			break;
		case 5:
			// 光の妖精の日記
			switch (itemNo) {
			case 1:
				s = "\n\n" +
					"        『光の妖精の日記その1』";
				result.Add (s);
				s = "\n\n" +
					"  神社の方が騒がしい。また異変かしら。";
				result.Add (s);
				s = "\n\n" +
					"そうと決まればみんなで見に行かなきゃ！";
				result.Add (s);
				s = "    そう思って階下に降りたら、\n\n" +
					"    二人が通りすがりの魔理沙さんに\n\n" +
					"    叩きのめされていたわ。";
				result.Add (s);
				s = "\n" +
					"全く、問答無用で攻撃してくるなんて\n\n" +
					"恐ろしい人間ね。";
				result.Add (s);
				break;
			case 2:
				s = "\n\n" +
					"        『光の妖精の日記その2』";
				result.Add (s);
				s = "\n\n" +
					"        ちょっと反省している。";
				result.Add (s);
				s = "いやー、お墓っぽいところを見つけたら、\n\n" +
					"いきなり人魂が襲いかかってくるんだもの。\n\n" +
					"仕方ないわよね。";
				result.Add (s);
				s = "\n" +
					"とりあえず反省したのでルナを迎えにいくと、\n\n" +
					"彼女は物陰に隠れていたのか無事だった。";
				result.Add (s);
				s = "\n" +
					"  仏頂面のルナは両手に不思議なものを\n\n" +
					"  持っていた";
				result.Add (s);
				s = "\n\n" +
					"          糸電話が、二つ。";
				result.Add (s);
				s = "  隠れた時に話せるようにと持って\n\n" +
					"  来たものだけれど、\n\n" +
					"  いつの間に増えたんだろう？";
				result.Add (s);
				s = "\n" +
					"  お墓で数が増えたなんて、\n\n" +
					"  きっと呪いのアイテムか何かよ！」";
				result.Add (s);
				s = "サニーがそんなことを急にそんなことを\n\n" +
					"言い出したので、私達は怖くなって、\n\n" +
					"片方だけ捨てて逃げ出した。";
				result.Add (s);
				s = "      ･･････両方置いてかなくても、\n\n" +
					"      呪わないよね？　\n\n" +
					"      元々、私達のものだし。";
				result.Add (s);
				break;
			}
			break;
		case 6:
			// さとりの日記帳
			switch (itemNo) {
			case 1:
				s = "\n\n" +
					"          『さとりの日記帳』";
				result.Add (s);
				s = "\n" +
					"      変わった本を拾いました。\n\n" +
					"    開くたびに内容の変わる本です。";
				result.Add (s);
				s = "\n\n" +
					"         これは良い物です。";
				result.Add (s);
				s = "\n" +
					"      無聊の慰めに丁度良いので\n\n" +
					"      私の物にしてしまいましょう。";
				result.Add (s);
				break;
			case 2:
				s = "\n\n" +
					"          『お燐の作業日誌』";
				result.Add (s);
				s = "\n\n" +
					"  今日は灼熱地獄にお客さんが来たよ！";
				result.Add (s);
				s = "\n\n" +
					"    いつぞやの元気なお姉さんだ！";
				result.Add (s);
				s = "  どうやら捜し物をしているみたいで、\n\n" +
					"  私が持ってた変わった猫車を見るなり\n\n" +
					"  襲いかかって来たよ！";
				result.Add (s);
				s = "        猫車は楽しい勝負の末、\n\n" +
					"        持っていかれちゃった。\n\n" +
					"        ちょっと惜しいかな。";
				result.Add (s);
				s = "\n\n" +
					"しかし、やっぱりあのお姉さんは強いねぇ。";
				result.Add (s);
				break;
			case 3:
				s = "\n\n" +
					"        『名も無き走り書き』";
				result.Add (s);
				s = "\n\n" +
					"地霊殿が変わった場所に移動したみたい。";
				result.Add (s);
				s = "\n\n" +
					"せっかくだから誰か遊びに来ないかなー。";
				result.Add (s);
				s = "\n" +
					"      お姉ちゃん達はこの状況に\n\n" +
					"      気づいているのかな。";
				result.Add (s);
				s = "\n" +
					"ま、いっか。\n\n" +
					"どうせなら面白い人に会えるといいなー。";
				result.Add (s);
				break;
			}
			break;
		case 7:
			// 早苗の業務日誌
			switch (itemNo) {
			case 1:
				s = "\n\n" +
					"          『早苗の業務日誌　その1』";
				result.Add (s);
				s = "      異変です。\n\n" +
					"      神社が山の上から麓の魔法の森に\n\n" +
					"      引っ越してしまいました。";
				result.Add (s);
				s = "\n" +
					"      大分住みやすくなりそうです\n\n" +
					"      ･･････じゃなくって。";
				result.Add (s);
				s = "      神奈子様と諏訪子様の話によると、\n\n" +
					"      魔法の森だけでなく、\n\n" +
					"      外の方でも大変なことに\n\n" +
					"      なっているとのこと。";
				result.Add (s);
				s = "\n" +
					"      これは私の出番ですね！　\n\n" +
					"      異変解決で信仰心ゲットです！";
				result.Add (s);
				s = "      さて、どなたか\n\n" +
					"      鴨が葱を背負ってくるかのように、\n\n" +
					"      情報をもって来てくれると\n\n" +
					"      嬉しいのですけれど。";
				result.Add (s);
				s = "\n\n" +
					"  いっそ出向いてしまいましょうか？";
				result.Add (s);
				break;
			case 2:
				s = "\n\n" +
					"      『神様の走り書き』";
				result.Add (s);
				s = "\n\n" +
					"          またも異変が起きた。";
				result.Add (s);
				s = "  早苗は異変解決に向けて気合いが\n\n" +
					"  入っているみたいだけど、私の予想だと\n\n" +
					"  既に動いている人物がいるはず。";
				result.Add (s);
				s = "  信仰心を集めるため、事情を聞いた上で\n\n" +
					"  上手に手柄を横取りする方針で\n\n" +
					"  行ってみましょうか。";
				result.Add (s);
				s = "  と、早苗の方に人形遣いが来たみたい。\n\n" +
					"  森の住人として、異変解決に\n\n" +
					"  動いたのでしょう。";
				result.Add (s);
				s = "\n" +
					"    すると、同じく森の住人、\n\n" +
					"    魔理沙辺りが私の方に来るのかしら？";
				result.Add (s);
				s = "\n" +
					"  詳しい状況もわかっていないだろうに、\n\n" +
					"  よくやるわね。";
				result.Add (s);
				break;
			case 3:
				s = "\n\n" +
					"      『早苗の業務日誌　その2』";
				result.Add (s);
				s = "\n" +
					"どうやら、魔理沙さんが異変解決の名目で\n\n" +
					"敷地に入って来たようです。";
				result.Add (s);
				s = "\n" +
					"加奈子様の方に向かったらしく、\n\n" +
					"そちらの方がたまに派手に光ります。";
				result.Add (s);
				s = "魔理沙さんのことです、\n\n" +
					"詳しい事情も知らずに暴れ回って\n\n" +
					"いるのでしょう。";
				result.Add (s);
				s = "\n" +
					"ちょっと痛い目に遭ってしまえば\n\n" +
					"良いと思います。";
				result.Add (s);
				s = "さて、そうすると私の方には誰が\n\n" +
					"来るのでしょう？　\n\n" +
					"どうも霊夢さんはこの辺りには\n\n" +
					"いないようですが。";
				result.Add (s);
				s = "いないといえば、\n\n" +
					"この異変が起きてから諏訪子様を\n\n" +
					"見かけません。\n\n" +
					"どうしたのでしょうか、心配です。";
				result.Add (s);
				break;
			}
			break;
		case 8:
			// 妖夢の日記
			switch (itemNo) {
			case 1:
				s = "\n\n" +
					"        『妖夢の日記　その1』";
				result.Add (s);
				s = "\n" +
					"      大変なことになりました！　\n\n" +
					"      外に出られません！";
				result.Add (s);
				s = "あ、いや、\n\n" +
					"白玉楼に外の人間が来られなくなるのは\n\n" +
					"良いことな気もします。";
				result.Add (s);
				s = "\n" +
					"幽々子様は「まぁ～、大丈夫なんじゃない？　\n\n" +
					"それよりお茶はまだ～？」と暢気な様子。";
				result.Add (s);
				s = "\n" +
					"  しかし、これはちょっと不便です。\n\n" +
					"  買い物もままなりません。";
				result.Add (s);
				s = "\n\n" +
					"  これは私だけで調べるしかないですね。";
				result.Add (s);
				break;
			case 2:
				s = "\n\n" +
					"        『幽々子の覚え書き』";
				result.Add (s);
				s = "\n\n" +
					"  白玉楼が境界で仕切られているわね。";
				result.Add (s);
				s = "\n\n" +
					"妖夢は大分慌てている。見ていて飽きないわ。";
				result.Add (s);
				s = "\n" +
					"でも、この程度の状況もわからないなんて、\n\n" +
					"まだまだね。";
				result.Add (s);
				s = "    きっと幻想郷でまた異変が\n\n" +
					"    起きているでしょうけれど、\n\n" +
					"    これは誰かさんが絡んでいそう。";
				result.Add (s);
				s = "    私の所にも来るかも知れないから、\n\n" +
					"    妖夢を呼び戻してお茶の準備を\n\n" +
					"    させようかしら？";
				result.Add (s);
				break;
			case 3:
				s = "\n\n" +
					"        『妖夢の日記　その2』";
				result.Add (s);
				s = "\n" +
					"  幽々子様の許可があっさり出たので\n\n" +
					"  周りの探索に出ました。";
				result.Add (s);
				s = "\n" +
					"  で、行けるところまで行ってみたら、\n\n" +
					"  何故か魔法の森が･･････。";
				result.Add (s);
				s = "    うーん、どうしましょう。\n\n" +
					"    あまり遠くに行って幽々子様に\n\n" +
					"    心配をかけてしまうと問題です。";
				result.Add (s);
				s = "\n" +
					"    道中で変わった物も拾いましたし、\n\n" +
					"    一度戻るべきかもしれません。";
				result.Add (s);
				s = "\n" +
					"おや、あれは魔理沙。\n\n" +
					"こっちに来るなら話を聞いてみましょうか。";
				result.Add (s);
				break;
			}
			break;
		case 9:
			// シャンハイ人形の物語
			switch (itemNo) {
			case 1:
				s = "\n\n" +
					"    『シャンハイ人形の物語その１』";
				result.Add (s);
				s = "\n\n" +
					"            わたしは　だれ？";
				result.Add (s);
				s = "\n\n" +
					"            わかりません";
				result.Add (s);
				s = "\n" +
					"    わたしは　だれでしょう？\n\n" +
					"    なぜ　ここに　いるのでしょう？";
				result.Add (s);
				s = "\n\n" +
					"            わかりません";
				result.Add (s);
				s = "            わからないけど　\n\n" +
					"            ひとつだけ　\n\n" +
					"            わかります";
				result.Add (s);
				s = "      わたしは　かえるのです\n\n" +
					"      ただひとつ　おもいだせる　\n\n" +
					"      あのあたたかい　おうちに";
				result.Add (s);
				break;
			case 2:
				s = "\n\n" +
					"    『シャンハイ人形の物語その2』";
				result.Add (s);
				s = "\n\n" +
					"おうちは　すぐに　みつかりました";
				result.Add (s);
				s = "        おうちには　わたしの　\n\n" +
					"              なかまが　\n\n" +
					"        たくさん　いました";
				result.Add (s);
				s = "\n" +
					"    みんな　わたしが　はなしても　\n\n" +
					"    へんじを　してくれません";
				result.Add (s);
				s = "\n\n" +
					"            なぜでしょう？";
				result.Add (s);
				s = "\n\n" +
					"            わかりません";
				result.Add (s);
				s = "\n\n" +
					"      わからないことだらけです";
				result.Add (s);
				s = "      もしかして　\n\n" +
					"      じぶんでうごく　わたしが　\n\n" +
					"      おかしいの　でしょうか？";
				result.Add (s);
				s = "        おかしい　わたしを　\n\n" +
					"        あのひとは　\n\n" +
					"        どうおもうでしょうか？";
				result.Add (s);
				break;
			case 3:
				s = "\n\n" +
					"    『シャンハイ人形の物語その3』";
				result.Add (s);
				s = "\n\n" +
					"    あのひとが　かえってきました";
				result.Add (s);
				s = "\n" +
					"    わたしは　なぜか　こわくなって　\n\n" +
					"    かくれて　しまいました";
				result.Add (s);
				s = "\n" +
					"  そのうち　くろいひとが　きて　\n\n" +
					"  あのひとは　でかけて　いきました";
				result.Add (s);
				s = "        どうやら　あのひとは　\n\n" +
					"        かわったものを　\n\n" +
					"        さがしているようです";
				result.Add (s);
				s = "      おもいだしました　\n\n" +
					"      わたしが　おきたばしょに　\n\n" +
					"      おかしなものが　ありました";
				result.Add (s);
				s = "        あれを　もっていけば　\n\n" +
					"        あのひとは　よろこんで　\n\n" +
					"        くれるでしょうか？";
				result.Add (s);
				s = "\n        わたしは　おうちを　\n\n" +
					"        でることにしました";
				result.Add (s);
				break;
			case 4:
				s = "\n\n" +
					"    『シャンハイ人形の物語その4』";
				result.Add (s);
				s = "\n      わたしが　おきた　ばしょは　\n\n" +
					"      ふかい　ばしょ　でした";
				result.Add (s);
				s = "\n\n" +
					"ふかい　ふかい　あなの　なか　です";
				result.Add (s);
				s = "\n\n" +
					"    それは　よくおぼえて　います";
				result.Add (s);
				s = "      でも　いまは　ふかい　ところに　\n\n" +
					"      ありません\n\n" +
					"      だから　そこに　いくのは　\n\n" +
					"      かんたん　でした";
				result.Add (s);
				s = "\n" +
					"    とちゅう　いろんな　ひとに　\n\n" +
					"    あいました";
				result.Add (s);
				s = "          でも　わたしは　\n\n" +
					"          ことばを　\n\n" +
					"          はなせません。";
				result.Add (s);
				s = "\n" +
					"    みんな　それを　しると　\n\n" +
					"    どこかに　いってしまいます";
				result.Add (s);
				s = "\n\n" +
					"    それは　しかたのないことです";
				result.Add (s);
				s = "\n" +
					"    わたしは　おきた　ばしょに　\n\n" +
					"    つきました";
				result.Add (s);
				s = "  とても　とても　せまい　ばしょです\n\n" +
					"  きっと　わたしくらいしか　\n\n" +
					"  はいることが　できません";
				result.Add (s);
				s = "  ありました！　かわったものです！\n\n" +
					"  きっと　あのひとの　さがしていた　\n\n" +
					"  ものでしょう";
				result.Add (s);
				s = "\n" +
					"  きっと　あのひとは　これをみて　\n\n" +
					"  よろこんで　くれるでしょう";
				result.Add (s);
				s = "\n\n" +
					"  はやく　おうちに　かえりましょう！";
				result.Add (s);
				break;
			case 5:
				s = "\n\n" +
					"    『シャンハイ人形の物語その5』";
				result.Add (s);
				s = "\n" +
					"    そとに　でようと　わたしは　\n\n" +
					"    せまいところから　でました";
				result.Add (s);
				s = "\n\n" +
					"  そこには　くろいひとが　いました";
				result.Add (s);
				s = "\n" +
					"        くろいひとは　だれかと　\n\n" +
					"        たたかっていました";
				result.Add (s);
				s = "\n" +
					"なんども　なんども　わたしの　まえで　\n\n" +
					"きれいな　ひかりが　またたきました";
				result.Add (s);
				s = "\n" +
					"      まぶしくて　わたしは　\n\n" +
					"      にげることが　できません";
				result.Add (s);
				s = "          そのうち　ひときわ　\n\n" +
					"          おおきな　ひかりが　\n\n" +
					"          みえました";
				result.Add (s);
				s = "\n" +
					"      それは　わたしの　\n\n" +
					"      めのまえで　ひかりました";
				result.Add (s);
				s = "\n" +
					"      ひかりと　おとで　わけが　\n\n" +
					"      わからなくなりました";
				result.Add (s);
				s = "\n" +
					"      きがつくと　わたしは　\n\n" +
					"      うごけなく　なっていました";
				result.Add (s);
				s = "\n\n" +
					"うごけません　からだが　うごきません";
				result.Add (s);
				s = "\n" +
					"  わたしは　あのひとの　ところに　\n\n" +
					"  いかなくては　いけないのに";
				result.Add (s);
				s = "\n" +
					"  うごけない　わたしの　ところへ　\n\n" +
					"  だれかが　やってきました";
				result.Add (s);
				s = "\n" +
					"    「ああ、こんな所にいたのか\n\n" +
					"    なんだ、ボロボロじゃないか」";
				result.Add (s);
				s = "\n" +
					"      だれかは　わたしを　もつと　\n\n" +
					"      あるきだしました。";
				result.Add (s);
				s = "  「待ってな。\n\n" +
					"  あんたの言ってることがわかる\n\n" +
					"  妖怪の所に連れていってやるからな」";
				result.Add (s);
				s = "\n" +
					"    そこまで　きくと　わたしは　\n\n" +
					"    ねむくなってしまいました";
				result.Add (s);
				break;
			case 6:
				s = "\n\n" +
					"    『シャンハイ人形の物語その6』";
				result.Add (s);
				s = "\n" +
					"    めをさますと　\n\n" +
					"    そこは　たてものの　なかでした";
				result.Add (s);
				s = "\n\n" +
					"「起きましたか？　意識はありますか？」";
				result.Add (s);
				s = "\n" +
					"だいじょうぶです　といおうとしますが　\n\n" +
					"わたしは　はなせません";
				result.Add (s);
				s = "\n" +
					"  「なるほど。\n\n" +
					"  たしかに意識があるようですね」";
				result.Add (s);
				s = "        ここは　どこですか？　\n\n" +
					"        わたしは　あのひとの　\n\n" +
					"        ところへ　いかないと";
				result.Add (s);
				s = "    「ここは地霊殿。  \n\n" +
					"    私は心を読む妖怪なので、  \n\n" +
					"    貴方の言いたいことがわかります」";
				result.Add (s);
				s = "\n\n" +
					"          ほんとう　ですか？";
				result.Add (s);
				s = "     「本当です。それに、貴方が\n\n" +
					"     会いたがっている人のことも\n\n" +
					"     知っていますよ」";
				result.Add (s);
				s = "\n" +
					"  どうやら　このひとは　\n\n" +
					"  うそを　いっていない　ようです";
				result.Add (s);
				s = "\n" +
					"    「どうやら弾幕に巻き込まれて\n\n" +
					"    しまったようですね」";
				result.Add (s);
				s = "\n" +
					"  へいきです　わたしを　あのひとの　\n\n" +
					"  ところへ　つれていって　ください";
				result.Add (s);
				s = "\n" +
					"      「そうして差し上げたいのは\n\n" +
					"      山々なのですが･･････」";
				result.Add (s);
				s = "\n" +
					"      めのまえの　ひとは　\n\n" +
					"      こまった　かおを　しました";
				result.Add (s);
				s = "\n" +
					"        「貴方の心はもうすぐ\n\n" +
					"        消えてしまうのです」";
				result.Add (s);
				s = "\n\n" +
					"    きえる　わたしの　こころが？";
				result.Add (s);
				s = "「本来、貴方には心は無いのです。\n\n" +
					"恐らく、偶然近くに魔導書のページが\n\n" +
					"あった影響でしょう」";
				result.Add (s);
				s = "\n\n" +
					"  それが　どうか　したのですか？";
				result.Add (s);
				s = "「貴方の心はとても脆く儚い。\n\n" +
					"じきに消滅してしまうものだったのです。\n\n" +
					"弾幕を受けてそれが少し早まりました」";
				result.Add (s);
				s = "\n\n" +
					"          わたしは　きえる？";
				result.Add (s);
				s = "\n" +
					"    「元の人形に戻るのです。\n\n" +
					"    それが自然なことなのです」";
				result.Add (s);
				s = "\n\n" +
					"    あのひとは　どうなりますか？";
				result.Add (s);
				s = "「彼女は、貴方に心があってもなくても、\n\n" +
					"とても大事にするでしょう。\n\n" +
					"この前も、居なくなった人形のことを\n\n" +
					"とても心配していました」";
				result.Add (s);
				s = "\n\n" +
					"      そうですか　よかった･･････";
				result.Add (s);
				s = "\n" +
					"「他に、何か望むことはありますか？　\n\n" +
					"私に出来ることならお手伝いしますが」";
				result.Add (s);
				s = "\n" +
					"ありません　\n\n" +
					"でも　できれば　あの人に　伝えたい";
				result.Add (s);
				s = "\n\n" +
					"            「何を？」";
				result.Add (s);
				s = "\n\n" +
					"            ありがとう";
				result.Add (s);
				s = "\n" +
					"「･･････そうだ。私が貴方のこれまでを\n\n" +
					"本にしてあげましょう」";
				result.Add (s);
				s = "\n\n" +
					"              ほん？";
				result.Add (s);
				s = "\n" +
					"    「そうすれば、彼女はいつでも\n\n" +
					"    貴方のことを思い出せます」";
				result.Add (s);
				s = "\n\n" +
					"  ああ　それは　すごいことですね";
				result.Add (s);
				s = "  「ええ、凄いことです。\n\n" +
					"  さあ、貴方のことを私に教えて下さい\n\n" +
					"  その残された時間で」";
				result.Add (s);
				s = "以上が、\n\n" +
					"私の館に運び込まれた心を持った人形の\n\n" +
					"話である。";
				result.Add (s);
				s = "      私は彼女の存在した証拠を\n\n" +
					"      書物として記録し、\n\n" +
					"      ここに残した。";
				result.Add (s);
				s = "\n\n" +
					"彼女は主の元へ戻り、大事にされるだろう。";
				result.Add (s);
				// Four newlines before the signature push it well below the normal blank-line
				// spacing, so this last page runs longer than the other pages.
				s = "\n" +
					"願わくは、\n\n" +
					"その幸せがいつまでも続きますように。\n\n\n\n" +
					"                     ～古明地さとり～";
				result.Add (s);
				break;
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Records the discovery of an archive item. itemNo is stored in the found-item list, while
	/// groupNo alone decides which entry is unlocked: the next unused sequence number in that
	/// group, whichever itemNo was found. Returns the key groupNo * 100 + sequence number, which
	/// ArchiveTitleGet and ArchiveMemoGet accept.
	/// </summary>
	public static int ArchiveItemAdd(int itemNo, int groupNo) {

		// 最初の発見の場合、チュートリアルの会話を差し挟む
		if (GameDataScript.archiveItemList.Count == 0) {
			// This test runs before itemNo is added below, so TutorialAdd(21) is called only when
			// archiveItemList is still empty, that is, on the first discovery. Adding itemNo
			// before the test would stop it from ever firing.
			ShinarioScript.TutorialAdd(21);
		}
		
		// 発見個数を計算する
		int groupRenNo = 1;
		// archiveGroupMaxNo maps a group number to the highest sequence number handed out so far,
		// and a group not yet present starts at 1. For example, if group 4 holds 2, this call
		// yields 3 and stores 3 back.
		if (GameDataScript.archiveGroupMaxNo.Contains(groupNo)) {
			groupRenNo = (int)GameDataScript.archiveGroupMaxNo[groupNo] + 1;
		}
		// 計算結果を記録
		GameDataScript.archiveGroupMaxNo[groupNo] = groupRenNo;

		// 連番を合わせる
		int groupItemRenNo = groupNo * 100 + groupRenNo;
		int sNo;
		// Only the out value is needed here; the returned title is discarded.
		ArchiveTitleGet(groupItemRenNo, out sNo);
		// Packs the sort number above the key as sNo * 100000 + key. For group 2 found a second
		// time, the key is 202, sNo is 13 and the value is 1300202, and 1300202 % 100000 gives 202
		// back. Because sNo occupies the top digits, sorting these values orders entries by sNo
		// first.
		int archiveDispNo = sNo * 100000 + groupNo * 100 + groupRenNo;

		// Only archiveItemList receives itemNo, and its emptiness drives the tutorial test above.
		// The other three lists receive the packed value instead.
		GameDataScript.archiveItemList.Add(itemNo);
		// 資料館リストに追加
		GameDataScript.archiveList.Add(archiveDispNo);
		// 新規追加リストにも追加
		GameDataScript.archiveNewList.Add(archiveDispNo);
		// 当日追加リストにも追加
		GameDataScript.archiveDayList.Add(archiveDispNo);

		// ソートする
		GameDataScript.archiveList.Sort();
		// All three lists are sorted after every insertion made here, so each stays in ascending
		// packed order once this method returns.
		GameDataScript.archiveNewList.Sort();
		GameDataScript.archiveDayList.Sort();
		// Returns the plain key rather than archiveDispNo, so a caller can pass it straight to the
		// two lookup methods.
		return groupItemRenNo;
	}
}
