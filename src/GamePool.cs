/// <summary>
/// Every spawn helper forwards a fixed string key to RENLAVO.DDPool, so the key must match the
/// name the pool holds exactly. Renaming a method is harmless, but editing a key breaks the lookup.
/// Scene-bound helpers are extension methods on Component, so the spawned object is requested for
/// the caller's own scene.
/// </summary>
public static class GamePool
{
    /// <summary>
    /// The scene is read from the caller before the pool is reached, so a null aComponent throws
    /// here and never gets to RENLAVO.DDPool.SpawnGO. The object is asked for in that scene, not in
    /// whichever scene happens to be active.
    /// </summary>
    public static UnityEngine.GameObject SpawnXJL小精灵(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "小精灵");

    /// <summary>
    /// This is the only scene-bound helper that goes through SpawnAS, so it returns the AudioSource
    /// itself rather than its GameObject. Return it with the Component overload of Despawn below.
    /// </summary>
    public static UnityEngine.AudioSource SpawnCDDJSY菜单点击声音(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnAS(aComponent.gameObject.scene, "菜单点击声音");

    /// <summary>
    /// This is the only helper here that calls SpawnPS, which hands back a ParticleSystem. Callers
    /// can use it directly without a GetComponent lookup on a GameObject.
    /// </summary>
    public static UnityEngine.ParticleSystem SpawnCDLZ菜单粒子(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnPS(aComponent.gameObject.scene, "菜单粒子");

    /// <summary>
    /// Here the key is spelled the same as the method name. Several helpers below use keys that
    /// differ from their names, so always check the string rather than the method when matching a
    /// pooled entry.
    /// </summary>
    public static UnityEngine.GameObject M消除(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "M消除");

    /// <summary>
    /// The key is "ItemM消除", not the method name ItemX消除粒子. The pool only sees the string, so the
    /// two spellings do not need to agree.
    /// </summary>
    public static UnityEngine.GameObject ItemX消除粒子(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ItemM消除");

    /// <summary>
    /// The seven numbered ChuiZi helpers map one to one onto "ChuiZi效果1" through "ChuiZi效果7". For
    /// example, ChuiZi炸开粒子4 asks for "ChuiZi效果4". There is no overload that takes the number, so a
    /// caller choosing by index has to branch to the matching method itself.
    /// </summary>
    public static UnityEngine.GameObject ChuiZi炸开粒子1(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ChuiZi效果1");

    public static UnityEngine.GameObject ChuiZi炸开粒子2(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ChuiZi效果2");

    public static UnityEngine.GameObject ChuiZi炸开粒子3(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ChuiZi效果3");

    public static UnityEngine.GameObject ChuiZi炸开粒子4(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ChuiZi效果4");

    public static UnityEngine.GameObject ChuiZi炸开粒子5(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ChuiZi效果5");

    public static UnityEngine.GameObject ChuiZi炸开粒子6(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ChuiZi效果6");

    public static UnityEngine.GameObject ChuiZi炸开粒子7(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ChuiZi效果7");

    /// <summary>
    /// This helper shares the ChuiZi key prefix but ends in "ZhangAi" instead of a digit. It
    /// therefore sits outside the 1 to 7 run above.
    /// </summary>
    public static UnityEngine.GameObject ChuiZi炸开粒子ZhangAi(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "ChuiZi效果ZhangAi");

    /// <summary>
    /// The Item放置 keys are zero-padded while the method names are not. For example, ItemF放置效果3 asks
    /// for "Item放置03", and a key written as "Item放置3" would not match.
    /// </summary>
    public static UnityEngine.GameObject ItemF放置效果1(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Item放置01");

    public static UnityEngine.GameObject ItemF放置效果2(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Item放置02");

    public static UnityEngine.GameObject ItemF放置效果3(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Item放置03");

    public static UnityEngine.GameObject ItemF放置效果4(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Item放置04");

    public static UnityEngine.GameObject ItemF放置效果5(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Item放置05");

    public static UnityEngine.GameObject ItemF放置效果6(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Item放置06");

    /// <summary>
    /// The padded run stops at "Item放置07", so there is no eighth placement helper to pair with the
    /// eight skillAttack keys below.
    /// </summary>
    public static UnityEngine.GameObject ItemF放置效果7(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Item放置07");

    /// <summary>
    /// The key is "Bombkuai", with a lowercase k and no 爆炸块. It follows neither the method name nor
    /// the casing of the neighbouring keys.
    /// </summary>
    public static UnityEngine.GameObject BombK爆炸块(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Bombkuai");

    /// <summary>
    /// From here to the tail-effect helpers, most keys differ from their method names. For example,
    /// BombY爆炸烟花 asks for "bomb炸弹爆炸粒子" and sanxiao3消粒子 asks for "BlueBall3消".
    /// </summary>
    public static UnityEngine.GameObject BombY爆炸烟花(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "bomb炸弹爆炸粒子");

    public static UnityEngine.GameObject xingxing星星粒子效果(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "xingxing星星爆开");

    public static UnityEngine.GameObject sanxiao3消粒子(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "BlueBall3消");

    public static UnityEngine.GameObject m合成过程1(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "m合成过程1");

    /// <summary>
    /// newRecord新纪录烟花 asks for "yanhua成功烟花". A search for the method's wording will not find the
    /// pooled entry.
    /// </summary>
    public static UnityEngine.GameObject newRecord新纪录烟花(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "yanhua成功烟花");

    public static UnityEngine.GameObject Bomb炸弹警示圈(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Bomb炸弹警示圈");

    public static UnityEngine.GameObject wupin物品提示效果(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "wupin提示效果1");

    public static UnityEngine.GameObject PropClick单消被点击后(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "PropClick道具选中效果");

    public static UnityEngine.GameObject nangua拖尾效果(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "nangua拖尾效果");

    public static UnityEngine.GameObject feichuan拖尾效果(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "feichuan拖尾效果");

    /// <summary>
    /// The method is wave01, but the key is "Wave_01", with a capital W and an underscore.
    /// </summary>
    public static UnityEngine.GameObject wave01(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Wave_01");

    public static UnityEngine.GameObject leilizi(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "leilizi");

    /// <summary>
    /// The eight skillAttack helpers use keys identical to their names, running from "skillAttack1"
    /// to "skillAttack8".
    /// </summary>
    public static UnityEngine.GameObject skillAttack1(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "skillAttack1");

    public static UnityEngine.GameObject skillAttack2(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "skillAttack2");

    public static UnityEngine.GameObject skillAttack3(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "skillAttack3");

    public static UnityEngine.GameObject skillAttack4(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "skillAttack4");

    public static UnityEngine.GameObject skillAttack5(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "skillAttack5");

    public static UnityEngine.GameObject skillAttack6(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "skillAttack6");

    public static UnityEngine.GameObject skillAttack7(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "skillAttack7");

    public static UnityEngine.GameObject skillAttack8(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "skillAttack8");

    public static UnityEngine.GameObject Duo多次合成(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "Duo多次合成");

    public static UnityEngine.GameObject liheBaoZha礼盒爆炸(this UnityEngine.Component aComponent) => RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "liheBaoZha礼盒爆炸");

    /// <summary>
    /// Unlike every other audio helper, this one goes through PlayMusic, passing two true flags,
    /// and returns nothing. The caller therefore gets no AudioSource to stop or despawn.
    /// </summary>
    public static void Music背景声音() => RENLAVO.DDPool.PlayMusic("MusicPool/Music背景音", true, true);

    /// <summary>
    /// The audio helpers from here down are not extension methods and take no scene. They are
    /// called as GamePool.Music关闭按钮(), and their keys carry a "MusicPool/" prefix that the
    /// scene-bound keys above lack.
    /// </summary>
    public static UnityEngine.AudioSource Music关闭按钮() => RENLAVO.DDPool.SpawnAS("MusicPool/Music关闭按钮");

    public static UnityEngine.AudioSource Music模式按钮() => RENLAVO.DDPool.SpawnAS("MusicPool/Music模式按钮");

    public static UnityEngine.AudioSource Music其它按钮() => RENLAVO.DDPool.SpawnAS("MusicPool/Music其它按钮");

    public static UnityEngine.AudioSource Music签到礼盒爆开() => RENLAVO.DDPool.SpawnAS("MusicPool/Music签到礼盒爆开");

    public static UnityEngine.AudioSource Music获得金币购买金币成功() => RENLAVO.DDPool.SpawnAS("MusicPool/Music获得金币购买金币成功");

    public static UnityEngine.AudioSource Music获得道具购买道具成功() => RENLAVO.DDPool.SpawnAS("MusicPool/Music获得道具购买道具成功");

    /// <summary>
    /// Music点击棋子 and MusicDian点击棋子, further down, ask for two different keys. Changing one does not
    /// affect the other.
    /// </summary>
    public static UnityEngine.AudioSource Music点击棋子() => RENLAVO.DDPool.SpawnAS("MusicPool/Music点击棋子");

    public static UnityEngine.AudioSource Music拖动棋子() => RENLAVO.DDPool.SpawnAS("MusicPool/Music拖动棋子");

    public static UnityEngine.AudioSource Music放置棋子() => RENLAVO.DDPool.SpawnAS("MusicPool/Music放置棋子");

    public static UnityEngine.AudioSource Music棋子回到原位() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子回到原位");

    public static UnityEngine.AudioSource Music垃圾箱() => RENLAVO.DDPool.SpawnAS("MusicPool/Music垃圾箱");

    public static UnityEngine.AudioSource Music锤子() => RENLAVO.DDPool.SpawnAS("MusicPool/Music锤子");

    public static UnityEngine.AudioSource Music撤销() => RENLAVO.DDPool.SpawnAS("MusicPool/Music撤销");

    public static UnityEngine.AudioSource Music炸弹倒计时警告() => RENLAVO.DDPool.SpawnAS("MusicPool/Music炸弹倒计时警告");

    public static UnityEngine.AudioSource Music块翻转变炸弹变障碍块() => RENLAVO.DDPool.SpawnAS("MusicPool/Music块翻转变炸弹变障碍块");

    public static UnityEngine.AudioSource Music炸弹爆炸() => RENLAVO.DDPool.SpawnAS("MusicPool/Music炸弹爆炸");

    public static UnityEngine.AudioSource Music获得物品() => RENLAVO.DDPool.SpawnAS("MusicPool/Music获得物品");

    /// <summary>
    /// This key, "MusicPool/Music最高分", is distinct from the "MusicPool/MusicBest最高分" used by
    /// MusicBest最高分 below.
    /// </summary>
    public static UnityEngine.AudioSource Music最高分() => RENLAVO.DDPool.SpawnAS("MusicPool/Music最高分");

    public static UnityEngine.AudioSource Music成功提示() => RENLAVO.DDPool.SpawnAS("MusicPool/Music成功提示");

    /// <summary>
    /// "Music成功星星爆" is a separate key from the three numbered "Music成功星星爆开" keys further down.
    /// </summary>
    public static UnityEngine.AudioSource Music成功星星爆() => RENLAVO.DDPool.SpawnAS("MusicPool/Music成功星星爆");

    public static UnityEngine.AudioSource Music游戏失败() => RENLAVO.DDPool.SpawnAS("MusicPool/Music游戏失败");

    public static UnityEngine.AudioSource Music弹框() => RENLAVO.DDPool.SpawnAS("MusicPool/Music弹框");

    public static UnityEngine.AudioSource Music关卡时间不够时警示声() => RENLAVO.DDPool.SpawnAS("MusicPool/Music关卡时间不够时警示声");

    /// <summary>
    /// Eight merge sounds map to "Music棋子合成1" through "Music棋子合成8". For example, Music棋子合成6 asks
    /// for "MusicPool/Music棋子合成6". As with the ChuiZi run, there is no index overload.
    /// </summary>
    public static UnityEngine.AudioSource Music棋子合成1() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子合成1");

    public static UnityEngine.AudioSource Music棋子合成2() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子合成2");

    public static UnityEngine.AudioSource Music棋子合成3() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子合成3");

    public static UnityEngine.AudioSource Music棋子合成4() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子合成4");

    public static UnityEngine.AudioSource Music棋子合成5() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子合成5");

    public static UnityEngine.AudioSource Music棋子合成6() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子合成6");

    public static UnityEngine.AudioSource Music棋子合成7() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子合成7");

    public static UnityEngine.AudioSource Music棋子合成8() => RENLAVO.DDPool.SpawnAS("MusicPool/Music棋子合成8");

    public static UnityEngine.AudioSource Music成功星星爆开1() => RENLAVO.DDPool.SpawnAS("MusicPool/Music成功星星爆开1");

    public static UnityEngine.AudioSource Music成功星星爆开2() => RENLAVO.DDPool.SpawnAS("MusicPool/Music成功星星爆开2");

    public static UnityEngine.AudioSource Music成功星星爆开3() => RENLAVO.DDPool.SpawnAS("MusicPool/Music成功星星爆开3");

    public static UnityEngine.AudioSource MusicM炸开() => RENLAVO.DDPool.SpawnAS("MusicPool/MusicM炸开");

    public static UnityEngine.AudioSource MusicDian点击棋子() => RENLAVO.DDPool.SpawnAS("MusicPool/MusicDian点击棋子");

    public static UnityEngine.AudioSource MusicWuPin物品飞() => RENLAVO.DDPool.SpawnAS("MusicPool/MusicWuPin物品飞");

    public static UnityEngine.AudioSource MusicBest最高分() => RENLAVO.DDPool.SpawnAS("MusicPool/MusicBest最高分");

    /// <summary>
    /// The key drops the 除 in the method name and reads "Music随机消五个" after the MusicSuiJi prefix.
    /// Keep that exact string when editing the pool entry.
    /// </summary>
    public static UnityEngine.AudioSource MusicSuiJi随机消除五个() => RENLAVO.DDPool.SpawnAS("MusicPool/MusicSuiJi随机消五个");

    public static UnityEngine.AudioSource MusicDuoHe多次合成() => RENLAVO.DDPool.SpawnAS("MusicPool/MusicDuoHe多次合成");

    /// <summary>
    /// The pool receives the component's transform, so whatever it returns is identified by that
    /// transform, whatever the component's type. This overload is the one to call on an AudioSource
    /// or ParticleSystem returned by the helpers above.
    /// </summary>
    public static void Despawn(this UnityEngine.Component aComponent) => RENLAVO.DDPool.Despawn(aComponent.transform);

    /// <summary>
    /// This is the GameObject counterpart of the overload above. Both route through
    /// RENLAVO.DDPool.Despawn with the transform, so objects from SpawnGO, SpawnAS and SpawnPS can
    /// all be returned the same way.
    /// </summary>
    public static void Despawn(this UnityEngine.GameObject aGameObject) => RENLAVO.DDPool.Despawn(aGameObject.transform);
}
