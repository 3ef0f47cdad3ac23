namespace Hotfix
{
    //敌人显示信息
    //=====================================================================
    //	敵戦闘データ
    //=====================================================================
    public class BATTLE_ENEMY
    {					// 敵キャラ１単位（モンスターは１～３単位持つことも可能）
      /// <summary>
      /// These flags are for use only inside the battle simulation routine.
      /// </summary>
      public int flgs;				// 戦闘シミュレート関数内部でのみ使用可能なフラグ
      public int attach_param;				// アタッチパラメータ
      /// <summary>
      /// A value of 0 means the stats below are read directly; a value above 0 means they come from
      /// separate parameters.
      /// </summary>
      public int be_type;				// データベース参照タイプ（0:直接	>0:別パラメータ）	
      public int lv;					// レベル
      public int hp;					// 最大ＨＰ
      public int mp;					// 最大ＭＰ
      public int atk;					// 攻撃力
      public int def;					// 防御力
      public int dex;					// 早さ
      public int exp;					// 経験値
      public int gold;					// ゴールド
      public int battle_bgm;				// 戦闘時の音楽
      public int icon_no;				// アイコン画像
      public int icon_pal_no;				// アイコン色
      public int gr;					// 画像NO
      public int gr_pal_no;				// グラ色
      /// <summary>
      /// This field holds the graphic number in decimal form, marked as note 1.
      /// </summary>
      public int gr_id;				// グラ10進数化NO ※1
      public int magic_no;				// 魔法NO
      public int timer;				// 持続ターン？ 持続カウンタ
      public int odds;					// FF5 変身時確率？、HP寄生、
      public int wt;					// FF13 体重量
      /// <summary>
      /// The skill and level arrays each have 3 entries, and every instance gets its own new
      /// arrays. Entry i of level goes with entry i of skill.
      /// </summary>
      public int[] skill = new int[3];	// FF13
      public int[] level = new int[3];	// FF13
      public int sum_status;			// FF13
      public int sh_num;				// FF13
      public int kind;					// FF13
      public int free;					// FF13
      /// <summary>
      /// The name is null until it is assigned.
      /// </summary>
      public string name;				// モンスター名
    }
}
